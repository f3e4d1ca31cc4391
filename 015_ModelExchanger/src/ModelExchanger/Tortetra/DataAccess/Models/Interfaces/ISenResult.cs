namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  /// <summary>
  /// Marks a result held in the model's result list.
  /// </summary>
  public interface ISenResult
  {
  }
}
