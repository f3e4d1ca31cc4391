namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    using Models.Loads;

    /// <summary>
    /// Base transformation class for curve actions derived from <see cref="SenStructuralCurveActionBase"/>
    /// </summary>
    /// <typeparam name="T">Type on which the transformation should be applied</typeparam>
    public abstract class SenStructuralCurveActionBaseTransformation<T> : SenStructuralLoadBaseTransformation<T>
        where T : SenStructuralCurveActionBase
    {
        /// <summary>
        /// Inverts the value.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="direction">Direction.</param>
        protected void InvertValues(T instance, int direction)
        {
            // Both values are inverted, so a linearly varying load keeps its shape relative to the
            // new member direction.
            instance.Value1 = this.InvertValue(instance.CoordinateSystem, instance.Value1, direction);
            instance.Value2 = this.InvertValue(instance.CoordinateSystem, instance.Value2, direction);
        }

        /// <summary>
        /// Inverts the value.
        /// </summary>
        /// <param name="instance">The instance.</param>
        protected void InvertEccentricityEy(SenStructuralCurveActionBase instance)
        {
            // Mirrors the eccentricity across the member axis, e.g. 0.05 becomes -0.05.
            instance.EccentricityEy *= -1;
        }
    }
}
