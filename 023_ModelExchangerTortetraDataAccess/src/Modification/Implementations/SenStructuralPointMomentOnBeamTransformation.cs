/*
 * Mirrors a point moment on a beam using the same steps for import and export. It swaps the
 * origin, and it negates the moment when the load is local and acts about X or Y. Applying it
 * twice gives back the original load.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class SenStructuralPointMomentOnBeamTransformation : SenStructuralLoadBaseTransformation<SenStructuralPointMomentOnBeam>
    {
        protected override void TransformForImport(SenStructuralPointMomentOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(SenStructuralPointMomentOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenStructuralPointMomentOnBeam instance)
        {
            instance.Origin = SwapOrigin(instance.Origin);
            // A local moment about Z keeps its sign. Values in non-local systems are never changed
            // here.
            instance.Value = InvertValue(instance.CoordinateSystem, instance.Value, (int)instance.Direction);
        }
    }
}
