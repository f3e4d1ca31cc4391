namespace DataModelDataAccess.Subtypes {
/// <summary>
/// adjustment to the line
/// </summary>
public class LCSAdjustment<T>
{
    #region Properties

    /// <summary>
    /// gets or sets the local coordinate system
    /// </summary>
    public T LCS { get; set; }

    /// <summary>
    /// gets or sets the rotation about the local z-axis
    /// </summary>
    public double Rotation { get; set; }

    /// <summary>
    /// gets or sets the x-eccentricity (Dx)
    /// </summary>
    public double? X { get; set; }

    /// <summary>
    /// gets or sets the y-eccentricity (Dy)
    /// </summary>
    public double? Y { get; set; }

    /// <summary>
    /// gets or sets the z-eccentricity (Dz)
    /// </summary>
    public double? Z { get; set; }

    #endregion Properties
}
}
