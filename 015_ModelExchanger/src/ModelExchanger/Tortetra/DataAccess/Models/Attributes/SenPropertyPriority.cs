namespace ModelExchanger.Tortetra.DataAccess.Models.Attributes
{
  /// <summary>
  /// Please use this only for backwards compatibility
  /// </summary>
  public enum SenPropertyPriority
  {
    /// <summary>
    /// The normal
    /// </summary>
    Normal,

    /// <summary>
    /// The low
    /// </summary>
    Low
  }
}
