namespace Infrastructure.Geometry.Enums
{
    /// <summary>
    /// How a <see cref="CoordinateSystemAdjustment"/> turns the axes (see <see cref="CoordinateSystem.ChangeOrientation"/>).
    /// </summary>
    public enum CoordinateSystemAdjustmentType
    {
        None,
        XByVector,
        YByVector,
        ZByVector,
        YByPoint,
        ZByPoint,
        TiltOfVectorDefinedByPoint
    }
}
