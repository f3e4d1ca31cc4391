namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
  /// <summary>
  /// Determines where surface action distribution is distributed to.
  /// </summary>
  public enum LoadPanelsTypeSurfaceActionDistribution
  {
    /// <summary>
    /// Targets that a surface action can be distributed to.
    /// </summary>
    eLoadToNodes = 0,
    eLoadToEdges = 1,
    eLoadToBeams = 2,
    eLoadToOpeningEdges = 3
  };
}
