namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
  /// <summary>
  /// Load direction for surface action distribution
  /// </summary>
  /// <remarks>
  /// A load direction of type eDirX or eDirY is a direction in a two dimensional plane.
  /// 
  /// Since not every member used in surface action distribution is planar the "enum" eAllDirections describes its own
  /// load direction type to create a load direction for any member.
  /// </remarks>
  public enum LoadDirectionSurfaceActionDistribution
  {
    /// <summary>
    /// The X and Y values are plane directions; eAllDirections covers members that are not planar.
    /// </summary>
    eDirX = 0,
    eDirY = 1,
    eAllDirections = 2
  };
}
