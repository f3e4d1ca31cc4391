/*
 * Rib variant of the beam force action, with the same members except that ReferenceMember is a
 * SenStructuralCurveMemberRib. SenClass repeats the beam action's identifier and adds a second
 * one, as the rib moment does with the beam moment. LoadAngle starts empty, and each instance
 * creates its own three angle objects, whose IsValid flags start false.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [DependsOn(typeof(SenStructuralCurveMemberRib), typeof(SenStructuralLoadCase))]
    [Resembles(typeof(StructuralCurveAction<CurveStructuralReferenceOnRib>))]
    [SenClass("BC16B3C6-F464-11D4-94D3-000000000000", "D86CABB0-34EB-499F-9CED-54DDEB0354B2")]
    public class SenStructuralCurveActionOnRib : SenStructuralCurveActionBase, ISenHasTwoLoadDirectionVectors
    {
        [SenGeomReference] public SenStructuralCurveMemberRib ReferenceMember { get; set; }

        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        [SenProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
        public string LoadAngle { get; set; } = string.Empty;

        public LoadAngleExport LoadAngleExport1st { get; set; } = new LoadAngleExport();

        public LoadAngleExport LoadAngleExport2nd { get; set; } = new LoadAngleExport();

        public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
    }
}
