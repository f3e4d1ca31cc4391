/*
 * Treats a curve load on a beam identically for import and export. It exchanges main axis and
 * section edge as origin, passes both load values through InvertValue using the coordinate system
 * and direction, and negates the Y eccentricity.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    using Models.Loads; 

    /// <summary>
    /// Transformation class for <see cref="SenStructuralCurveActionOnBeam"/>
    /// </summary>
    public sealed class SenStructuralCurveActionOnBeamTransformation : SenStructuralCurveActionBaseTransformation<SenStructuralCurveActionOnBeam>
    {
        /// <inheritdoc />
        protected override void TransformForImport(SenStructuralCurveActionOnBeam instance)
        {
            this.ApplyTransformation(instance);
        }

        /// <inheritdoc />
        protected override void TransformForExport(SenStructuralCurveActionOnBeam instance)
        {
            this.ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenStructuralCurveActionOnBeam instance)
        {
            // Other origin values make SwapOrigin throw before the values change.
            instance.Origin = this.SwapOrigin(instance.Origin);

            this.InvertValues(instance, (int)instance.Direction);
            this.InvertEccentricityEy(instance);
        }
    }
}
