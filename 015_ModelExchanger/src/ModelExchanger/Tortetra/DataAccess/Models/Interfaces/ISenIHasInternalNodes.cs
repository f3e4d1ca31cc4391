using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  /// <summary>
  /// Class ISenIHasInternalNodes.
  /// </summary>
  public interface ISenIHasInternalNodes : ISenObject
  {
    /// <summary>
    /// Gets or sets the internal nodes.
    /// </summary>
    /// <value>The internal nodes.</value>
    IReadOnlyList<SenStructuralPointConnection> InternalNodes { get; set; }
  }
}
