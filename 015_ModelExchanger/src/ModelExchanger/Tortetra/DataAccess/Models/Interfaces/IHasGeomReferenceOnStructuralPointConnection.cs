using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  /// <summary>
  /// Definition of interface which can handle structural reference
  /// </summary>
  public interface IHasGeomReferenceOnStructuralPointConnection
  {
    /// <summary>
    /// The point connection this element is geometrically tied to.
    /// </summary>
    SenStructuralPointConnection StructuralReference { get; set; }
  }
}
