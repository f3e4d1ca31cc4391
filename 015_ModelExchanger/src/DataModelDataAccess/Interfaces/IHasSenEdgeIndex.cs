/*
 * Exposes a settable integer Edge, implemented by SenStructuralEdgeConnection.
 */
namespace DataModelDataAccess.Interfaces
{
  public interface IHasSenEdgeIndex
  {
    int Edge { get; set; }
  }
}
