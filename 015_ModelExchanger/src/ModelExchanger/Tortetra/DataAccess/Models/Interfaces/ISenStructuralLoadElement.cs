namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  /// <summary>
  /// Marks the load elements: load groups, cases, combinations and actions.
  /// </summary>
  public interface ISenStructuralLoadElement
  {
  }
}
