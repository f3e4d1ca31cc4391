/*
 * Mirrors a point force on a beam using the same steps for import and export. It swaps the origin,
 * and it negates the value when the load is local and acts along X or Y. Applying it twice gives
 * back the original load.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class SenStructuralPointActionOnBeamTransformation : SenStructuralLoadBaseTransformation<SenStructuralPointActionOnBeam>
    {
        protected override void TransformForImport(SenStructuralPointActionOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(SenStructuralPointActionOnBeam instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenStructuralPointActionOnBeam instance)
        {
            instance.Origin = SwapOrigin(instance.Origin);
            // The direction is passed as an int so the base class can map it to its X/Y/Z enum.
            // Values outside 0 to 2 throw.
            instance.Value = InvertValue(instance.CoordinateSystem, instance.Value, (int)instance.Direction);
        }
    }
}
