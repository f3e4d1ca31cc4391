namespace Infrastructure.Geometry.Enums
{
    /// <summary>
    /// Which ends of a curve the approximation positions include (see <see cref="Curves.Curve.GetPositionsByApproximation"/>).
    /// </summary>
    public enum PositionControl
    {
        IncludeFirst
    }
}
