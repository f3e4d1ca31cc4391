/*
 * Force along a beam. On top of SenStructuralCurveActionBase it holds the referenced curve member,
 * an ActionDirection, a LoadAngle string and three angle helper objects. LoadAngle starts as an
 * empty string, not null. Each instance gets its own LoadAngleExport1st, LoadAngleExport2nd and
 * LoadAngleImport, so none of them is null or shared until reassigned, and their IsValid flags
 * start false.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Load imported as or exported to <see cref="StructuralCurveAction{TReference}" />
    /// // No longer generic. Generic properties are not supported by our Serializer.
    /// </summary>
    [DependsOn(typeof(SenStructuralCurveMember), typeof(SenStructuralLoadCase))]
    [Resembles(typeof(StructuralCurveAction<CurveStructuralReferenceOnBeam>))]
    [SenClass("BC16B3C6-F464-11D4-94D3-000000000000")]
    public class SenStructuralCurveActionOnBeam : SenStructuralCurveActionBase, ISenHasTwoLoadDirectionVectors
    {
        [SenGeomReference] public SenStructuralCurveMember ReferenceMember { get; set; }

        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        [SenProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
        public string LoadAngle { get; set; } = string.Empty;

        /// <summary>
        /// Unlike LoadAngle, these three objects carry no SenProperty attribute.
        /// </summary>
        public LoadAngleExport LoadAngleExport1st { get; set; } = new LoadAngleExport();

        public LoadAngleExport LoadAngleExport2nd { get; set; } = new LoadAngleExport();

        public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
    }
}
