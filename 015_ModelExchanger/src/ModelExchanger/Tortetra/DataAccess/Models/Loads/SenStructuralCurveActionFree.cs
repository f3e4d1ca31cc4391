/*
 * Free curve load that derives from the free-action base rather than from
 * SenStructuralCurveActionBase. Because of that it repeats Value1, Value2 and Distribution under
 * the same identifiers, which differ only in letter case. CreationType reports Curve1D, and the
 * inherited IsAutoCreation returns true.
 */
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Load imported as or exported to <see cref="AnalysisDataModel.Loads.StructuralCurveActionFree" />
    /// </summary>
    [DependsOn(typeof(SenStructuralLoadCase))]
    [SenClass("F1A8072A-7476-4C66-AB95-27AEE497E75C")]
    public class SenStructuralCurveActionFree : SenStructuralActionFreeBase
    {
        [SenProperty("49F80183-A4E5-11D4-A43A-000000000000")]
        public double Value1 { get; set; }

        [SenProperty("49F80184-A4E5-11D4-A43A-000000000000")]
        public double Value2 { get; set; }

        [SenProperty("49F80185-A4E5-11D4-A43A-000000000000")]
        public CurveDistribution Distribution { get; set; }

        public override AutoCreation CreationType()
        {
            return AutoCreation.Curve1D;
        }

        /// <summary>
        /// The X, Y, Z triple and the X2, Y2, Z2 triple are separate, carry no SenProperty
        /// attribute and start at 0.
        /// </summary>
        public double DirectionVectorX { get; set; }

        public double DirectionVectorY { get; set; }

        public double DirectionVectorZ { get; set; }

        public double DirectionVectorX2 { get; set; }

        public double DirectionVectorY2 { get; set; }

        public double DirectionVectorZ2 { get; set; }
    }
}
