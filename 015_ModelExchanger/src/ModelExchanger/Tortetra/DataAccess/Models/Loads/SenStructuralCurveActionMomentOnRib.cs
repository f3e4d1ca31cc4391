/*
 * Rib variant of the curve moment. It has the same fields as the beam moment but references a
 * SenStructuralCurveMemberRib. Its SenClass lists the beam moment's identifier first and a second
 * identifier after it, and DependsOn and Resembles name the rib types instead of the beam types.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [DependsOn(typeof(SenStructuralCurveMemberRib), typeof(SenStructuralLoadCase))]
    [Resembles(typeof(StructuralCurveMoment<CurveStructuralReferenceOnRib>))]
    [SenClass("80A77F84-F6A0-11D4-94D7-000000000000", "629094F0-376A-4E86-8BB8-C22EAC97C997")]
    public class SenStructuralCurveActionMomentOnRib : SenStructuralCurveActionBase
    {
        [SenGeomReference]
        public SenStructuralCurveMemberRib ReferenceMember { get; set; }

        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }
    }
}
