/*
 * Applies the same step on import and export to a rib moment load. Its origin is swapped between
 * main axis and section edge, Value1 and Value2 go through InvertValue with its coordinate system
 * and direction, and its Y eccentricity is negated.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    using Models.Loads;

    /// <summary>
    /// Transformation class for <see cref="SenStructuralCurveActionMomentOnRib"/>
    /// </summary>
    public sealed class SenStructuralCurveActionMomentOnRibTransformation : SenStructuralCurveActionBaseTransformation<SenStructuralCurveActionMomentOnRib>
    {
        /// <inheritdoc />
        protected override void TransformForImport(SenStructuralCurveActionMomentOnRib instance)
        {
            this.ApplyTransformation(instance);
        }

        /// <inheritdoc />
        protected override void TransformForExport(SenStructuralCurveActionMomentOnRib instance)
        {
            this.ApplyTransformation(instance);
        }

        private void ApplyTransformation(SenStructuralCurveActionMomentOnRib instance)
        {
            // SwapOrigin throws for any origin other than MainAxis or SectionEdge, leaving the
            // values unchanged.
            instance.Origin = this.SwapOrigin(instance.Origin);

            this.InvertValues(instance, (int)instance.Direction);
            this.InvertEccentricityEy(instance);
        }
    }
}
