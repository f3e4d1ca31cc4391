using System;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using CSInfrastructure.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using DataModelDataAccess.Attributes;
using System.Collections.Generic;
using DataModelDataAccess.Interfaces;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model 
{
    /// <summary>
    /// In this object because we don't have enough information to link it to a single element in
    /// our combined model, we keep the segment references it if `edges` and `members` references
    /// from dsec editor.
    /// </summary>
    [SenClass("7B422CC0-6394-403b-8386-1584D5E5E4FD")]
    [DependsOn(typeof(SenStructuralCurveMemberRib), typeof(SenStructuralCurveEdge), typeof(SenStructuralSurfaceMemberOpening), typeof(SenStructuralSurfaceMemberRegion))]
    public sealed class SenStructuralSurfaceActionDistribution : SenBaseElement, IHasEdges, IHasLayer, IHasLCSAdjustment<Member2DLCSType>
    {
        #region IHasLayer

        /// <summary>
        /// Layer and the LCS properties use low priority, unlike the load panel type and transfer
        /// method.
        /// </summary>
        [SenProperty("35E4A750-E358-11D4-AE4C-000000000000", SenPropertyPriority.Low)]
        public string? Layer { get; set; }

        #endregion

        /// <summary>
        /// Frequently used to mark special loads that are applied
        /// in a different manner as the other loads, e.g. to the openings edges.
        /// </summary>
        [SenProperty("C8983825-6D71-48a4-9463-FFD8E34E7E9D")]
        public LoadPanelsTypeSurfaceActionDistribution LoadPanelsType { get; set; }

        /// <summary>
        /// Defines the direction at which the actions over the structural member surfaces are applied (in the global coordinate system or normal to the structural member surface). 
        /// </summary>
        [SenProperty("1BAB9B24-06D8-4534-9829-31C33A8414DC", SenPropertyPriority.Low)]
        public LoadDirectionSurfaceActionDistribution LoadDirection { get; set; }

        /// <summary>
        /// Setting of selection of structural nodes, which the surface load is distributed. 
        /// </summary>
        [SenProperty("3E92C6E0-B199-4132-A489-1308AD7A76F6", SenPropertyPriority.Low)]
        public TypeSelectionSurfaceActionDistribution TypeSelectionNodes { get; set; }

        /// <summary>
        /// Select method for calculations loads from surces to belonging edges. 
        /// </summary>
        [SenProperty("0D503EFB-CE24-4cc5-A802-3722464AA5A1", SenPropertyPriority.Low)]
        public TypeSelectionSurfaceActionDistribution TypeSelectionEdges { get; set; }

        /// <summary>
        /// Selection of structural members for distribution of loads to structural members. 
        /// </summary>
        [SenProperty("45307C01-416A-4eb6-A4C5-185B77C9D9AA", SenPropertyPriority.Low)]
        public TypeSelectionSurfaceActionDistribution TypeSelectionBeams { get; set; }

        #region IHasLCSAdjustment

        [SenProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F", SenPropertyPriority.Low)]
        public Member2DLCSType LCSType { get; set; }

        [SenProperty("C118B81C-1220-4eb5-8E44-1E07C8E9FCFE", SenPropertyPriority.Low)]
        public double LCSRotation { get; set; }


        [SenProperty("B2A52058-32CC-490e-A29E-814A2EEB376F", SenPropertyPriority.Low)]
        public double LCSVectX { get; set; }

        [SenProperty("97A685A1-5C11-44e2-BA33-AE193439F393", SenPropertyPriority.Low)]
        public double LCSVectY { get; set; }

        [SenProperty("6BF4038A-2BF8-4d47-A85B-6A038F5ED063", SenPropertyPriority.Low)]
        public double LCSVectZ { get; set; }

        /// <summary>
        /// Shares its identifier with LCSType but is marked false, so the same format field has a
        /// second, flagged mapping here.
        /// </summary>
        [SenProperty("60A0A2A0-D29C-4d2a-A0ED-CBC2DEB9102F", false)]
        public double LCSTypeDefault { get; set; }

        #endregion

        /// <summary>
        /// Same identifier as SlabLocalAxis on SenStructuralSurfaceMember.
        /// </summary>
        [SenProperty("CF40AB76-1538-4aaa-9E12-A5590CCE6921")]
        public double SlabLocalAxis { get; set; }

        #region Export messages

        /// <summary>
        /// Only panels of type 'to opening edges' block export; all other types pass this check.
        /// </summary>
        public bool IsExportToSenError() =>
            LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges;

        /// <summary>
        /// Returns an empty string when there is no error, so callers can append it
        /// unconditionally.
        /// </summary>
        public string ErrorMessageForExportToSen()
        {
            if (!IsExportToSenError())
                return string.Empty;

            // Header plus one line per failing rule, each ending in a newline.
            var message = $"SenStructuralSurfaceActionDistribution(Load panel) '{Name}' can not be exported to sen: {Environment.NewLine}";

            if (LoadPanelsType == LoadPanelsTypeSurfaceActionDistribution.eLoadToOpeningEdges)
                message += $"Panel type 'to opening edges' is invalid.{Environment.NewLine}";

            return message;
        }

        /// <summary>
        /// Warnings, not errors: an unsupported transfer method or a 'By type' selection still
        /// exports, with a substituted value.
        /// </summary>
        public bool IsExportToSenWarning() =>
            LoadTransferMethod != LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea
            || !IsValidTypeSelection(TypeSelectionNodes)
            || !IsValidTypeSelection(TypeSelectionEdges)
            || !IsValidTypeSelection(TypeSelectionBeams);

        /// <summary>
        /// Only 'By type' is rejected; every other selection, including 'All', counts as valid.
        /// </summary>
        public bool IsValidTypeSelection(TypeSelectionSurfaceActionDistribution typeSelectionNodes) =>
            typeSelectionNodes != TypeSelectionSurfaceActionDistribution.eSelectionByType;

        /// <summary>
        /// Empty when there is nothing to warn about; otherwise the header followed by one note per
        /// warning kind.
        /// </summary>
        public string MessageForExportToSen()
        {
            var message = string.Empty;

            if (IsExportToSenWarning())
                message += $"SenStructuralSurfaceActionDistribution(Load panel) '{Name}' is exported with following notes: {Environment.NewLine}";

            // One shared note is added however many of the three selections are 'By type'.
            if (!IsValidTypeSelection(TypeSelectionNodes)
                || !IsValidTypeSelection(TypeSelectionEdges)
                || !IsValidTypeSelection(TypeSelectionBeams))
                message += TypeSelectionMsg();

            // Must stay in step with IsExportToSenWarning, or a warning header could appear with
            // no notes beneath it.
            if (LoadTransferMethod != LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea)
                message += $"Load transfer method is not supported. Load transfer method exported as 'Tributary area'.{Environment.NewLine}";

            return message;
        }

        public string TypeSelectionMsg() =>
            $"Selection of entities 'By type' is invalid. Selection exported as 'All' {Environment.NewLine}";

        #endregion

        /// <summary>
        /// Specifies which loads are used in calculation of actions distribution.
        /// Loads after last accepted comes back to choice 'Accepted as is'.
        /// </summary>
        [SenProperty("86690B53-5265-490D-B1A3-3E78304F32B2")]
        public LoadTransferMethodSurfaceActionDistribution LoadTransferMethod { get; set; } =
            LoadTransferMethodSurfaceActionDistribution.eGenerMethodTributaryArea;

        /// <summary>
        /// This initialized with RibSegments and CurveSegments from the dsec with the user selection.
        /// Select method for calculations loads from surces to belonging structural load panel. 
        /// - RibSegments communicates with Member1D
        /// - CurveSegments communicate with Edges
        /// </summary>
        public IEnumerable<Curve> Edges { get; set; } = new List<Curve>();

        /// <summary>
        /// See <see cref="Edges"/>
        /// </summary>
        public IEnumerable<SenStructuralCurveMember> Members1D { get; set; } = new List<SenStructuralCurveMember>();
    }
}
