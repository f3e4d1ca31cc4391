namespace Infrastructure.Geometry.Enums
{
    /// <summary>
    /// An axis of a <see cref="CoordinateSystem"/>.
    /// </summary>
    public enum Axis
    {
        X,
        Y,
        Z
    }
}
