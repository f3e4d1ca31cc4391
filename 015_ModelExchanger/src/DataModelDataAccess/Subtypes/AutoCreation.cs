namespace DataModelDataAccess.Subtypes
{
  /// <summary>
  /// Enum AutoCreation
  /// </summary>
  public enum AutoCreation
  {
    /// <summary>
    /// The curve1 d
    /// </summary>
    Curve1D = 0,
    /// <summary>
    /// The loop2 d
    /// </summary>
    Loop2D = 1,
    /// <summary>
    /// The slab2 d
    /// </summary>
    Slab2D = 2
  }
}
