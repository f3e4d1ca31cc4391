/*
 * Mirrors a curve connection the same way for import and export. It always swaps its origin. For a
 * connection in the local coordinate system it also swaps the Y translation constraint between
 * torsional and turning moment. Running it twice returns the original values.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class SenStructuralCurveConnectionTransformation : SenObjectBaseTransformation<SenStructuralCurveConnection>
    {
        protected override void TransformForImport(SenStructuralCurveConnection instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(SenStructuralCurveConnection instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenStructuralCurveConnection instance)
        {
            instance.Origin = SwapOrigin(instance.Origin);

            // Only local constraints are mirrored. A connection in any other coordinate system
            // keeps its origin swap, but its Y type is left as it is.
            if (instance.CoordinateSystem != CoordinateSystem.Local)
                return;

            // Only TorsionalMoment and TurningMoment swap with each other. The other listed
            // constraint types keep their value.
            switch (instance.TranslationYType)
            {
                case ConstraintType.TorsionalMoment:
                    instance.TranslationYType = ConstraintType.TurningMoment;
                    break;

                case ConstraintType.TurningMoment:
                    instance.TranslationYType = ConstraintType.TorsionalMoment;
                    break;

                case ConstraintType.RigidDisplacement:
                case ConstraintType.TranslationX:
                case ConstraintType.TranslationZ:
                case ConstraintType.Rotation:
                case ConstraintType.Pretensioning:
                case ConstraintType.Spring:
                    break;

                // An unlisted ConstraintType throws, so any new enum member must be added to one
                // of these cases.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
