using System.Collections.Generic;

namespace DataModelDataAccess.Subtypes
{
  /// <summary>
  /// Interface IHasEdges
  /// </summary>
  public interface IHasEdges
  {
    /// <summary>
    /// Gets or sets the edges.
    /// </summary>
    /// <value>The edges.</value>
    IEnumerable<Curve> Edges { get; set; }
  }
}
