namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  /// <summary>
  /// Interface which can handle layer
  /// </summary>
  public interface IHasLayer
  {
    /// <summary>
    /// Layer name used for grouping.
    /// </summary>
    string Layer { get; set; }
  }
}
