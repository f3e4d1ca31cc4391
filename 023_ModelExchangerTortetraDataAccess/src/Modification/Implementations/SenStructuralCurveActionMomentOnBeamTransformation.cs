/*
 * Adjusts a beam moment load the same way for import and export. It swaps the origin between main
 * axis and section edge, passes both values through InvertValue with the load's coordinate system
 * and direction, and flips the sign of the Y eccentricity, e.g. 0.05 becomes -0.05.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    using Models.Loads;

    /// <summary>
    /// Transformation class for <see cref="SenStructuralCurveActionMomentOnBeam"/>
    /// </summary>
    public sealed class SenStructuralCurveActionMomentOnBeamTransformation : SenStructuralCurveActionBaseTransformation<SenStructuralCurveActionMomentOnBeam>
    {
        /// <inheritdoc />
        protected override void TransformForImport(SenStructuralCurveActionMomentOnBeam instance)
        {
            this.ApplyTransformation(instance);
        }

        /// <inheritdoc />
        protected override void TransformForExport(SenStructuralCurveActionMomentOnBeam instance)
        {
            this.ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenStructuralCurveActionMomentOnBeam instance)
        {
            // An origin that is neither MainAxis nor SectionEdge makes SwapOrigin throw before any
            // value is touched.
            instance.Origin = this.SwapOrigin(instance.Origin);

            this.InvertValues(instance, (int)instance.Direction);
            this.InvertEccentricityEy(instance);
        }
    }
}
