/*
 * Applies one shared mirroring step to an action on a rib for both import and export, so running
 * it twice brings back the starting state as long as each helper undoes itself. It swaps the
 * origin with SwapOrigin, inverts values by the numeric form of the direction, and inverts the Ey
 * eccentricity.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class SenStructuralCurveActionOnRibTransformation : SenStructuralCurveActionBaseTransformation<SenStructuralCurveActionOnRib>
    {
        protected override void TransformForImport(SenStructuralCurveActionOnRib instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(SenStructuralCurveActionOnRib instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenStructuralCurveActionOnRib instance)
        {
            instance.Origin = SwapOrigin(instance.Origin);
            // The direction enum is cast to int because the base helper takes the raw numeric
            // direction rather than this model's enum type.
            InvertValues(instance, (int)instance.Direction);
            InvertEccentricityEy(instance);
        }
    }
}
