/*
 * Moment along a beam. SenStructuralCurveActionBase supplies the shared fields, and this class
 * adds the referenced curve member and a MomentDirection. That direction uses the same Direction
 * identifier that force actions use with ActionDirection. Its SenClass identifier also comes first
 * on the rib variant.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [DependsOn(typeof(SenStructuralCurveMember), typeof(SenStructuralLoadCase))]
    [Resembles(typeof(StructuralCurveMoment<CurveStructuralReferenceOnBeam>))]
    [SenClass("80A77F84-F6A0-11D4-94D7-000000000000")]
    public class SenStructuralCurveActionMomentOnBeam : SenStructuralCurveActionBase
    {
        [SenGeomReference]
        public SenStructuralCurveMember ReferenceMember { get; set; }

        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }
    }
}
