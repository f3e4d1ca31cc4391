/*
 * Action over a whole surface member. It holds the load case, the referenced surface member,
 * direction and load type, a value Q with a coefficient Coeff1, a coordinate system and a
 * location. The class is sealed, so no type derives from it. IsUniform and IsValid carry no
 * SenProperty attribute and start false.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Load imported as or exported to <see cref="AnalysisDataModel.Loads.StructuralGeneratedSurfaceAction" />
    /// </summary>
    [SenClass("78ECA9E6-4F0B-4038-AAC7-37509354FCDC")]
    [DependsOn(typeof(SenStructuralSurfaceMember), typeof(SenStructuralLoadCase))]
    public sealed class SenStructuralGeneratedSurfaceAction : SenBaseElement
    {
        [SenReference]
        public SenStructuralLoadCase LoadCase { get; set; }

        [SenGeomReference] public SenStructuralSurfaceMember Member2D { get; set; }

        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        [SenProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
        public ActionLoadType Type { get; set; }

        public bool IsUniform { get; set; }

        public bool IsValid { get; set; }

        [SenProperty("03254CCF-56E2-4d2d-9B6B-552539BCA3AE")]
        public double Q { get; set; }

        [SenProperty("F735B2B8-BA03-4652-A434-D1D608B856EA")]
        public double Coeff1 { get; set; }

        /// <summary>
        /// This CoordinateSystem identifier differs from the one in SenStructuralActionBase and
        /// SenStructuralCurveActionBase, while Direction and Type match theirs.
        /// </summary>
        [SenProperty("A98C4369-F195-4992-ACBE-9119E1E6E0A3")]
        public CoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// Same Location identifier as SenStructuralActionFreeBase, apart from letter case.
        /// </summary>
        [SenProperty("E2B671A4-2A15-41e5-84BD-5A2A5B827A40")]
        public Location Location { get; set; }
    }
}
