/*
 * Mirrors a rib member the same way on import and export. It reverses the node order, swaps a Left
 * position with Right, and exchanges every left/right width pair. Each step undoes itself, so
 * applying the transformation twice restores the original rib.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class SenStructuralCurveMemberRibTransformation : SenStructuralCurveMemberBaseTransformation<SenStructuralCurveMemberRib>
    {
        protected override void TransformForImport(SenStructuralCurveMemberRib instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(SenStructuralCurveMemberRib instance)
        {
            ApplyTransformation(instance);
        }

        /// <summary>
        /// Widths and side position are swapped together with the reversed nodes because reversing
        /// the rib's direction turns its left side into its right side.
        /// </summary>
        private void ApplyTransformation(SenStructuralCurveMemberRib instance)
        {
            ReverseNodes(instance);
            AdjustPosition(instance);
            SwapWidths(instance);
        }

        private void AdjustPosition(SenStructuralCurveMemberRib rib)
        {
            // Only Left and Right are mirrored. Center, TopSurface and BottomSurface have no side,
            // so they keep their value.
            switch (rib.Position)
            {
                case RibShape.Right:
                    rib.Position = RibShape.Left;
                    break;

                case RibShape.Left:
                    rib.Position = RibShape.Right;
                    break;

                case RibShape.Center:
                case RibShape.TopSurface:
                case RibShape.BottomSurface:
                    break;

                // An unlisted RibShape throws rather than passing through unchanged.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Each tuple assignment swaps a left/right pair in a single statement. Both the check and
        /// forces widths are exchanged, and each one's paired Length value moves with it.
        /// </summary>
        private void SwapWidths(SenStructuralCurveMemberRib rib)
        {
            (rib.WidthLeftForCheck, rib.WidthRightForCheck) = (rib.WidthRightForCheck, rib.WidthLeftForCheck);
            (rib.WidthLeftForCheckLength, rib.WidthRightForCheckLength) = (rib.WidthRightForCheckLength, rib.WidthLeftForCheckLength);

            (rib.WidthLeftForForces, rib.WidthRightForForces) = (rib.WidthRightForForces, rib.WidthLeftForForces);
            (rib.WidthLeftForForcesLength, rib.WidthRightForForcesLength) = (rib.WidthRightForForcesLength, rib.WidthLeftForForcesLength);
        }
    }
}
