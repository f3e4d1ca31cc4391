using System;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Attributes
{
  /// <summary>
  /// Class SenGuids.
  /// </summary>
  public class SenGuids
  {
    /// <summary>
    /// Gets or sets the type for guid.
    /// </summary>
    /// <value>The type for guid.</value>
    public Dictionary<Type, Guid> TypeForGuid { get; set; } = new Dictionary<Type, Guid>();
    /// <summary>
    /// Gets or sets the unique identifier for type.
    /// </summary>
    /// <value>The unique identifier for type.</value>
    public Dictionary<Guid, Type> GuidForType { get; set; } = new Dictionary<Guid, Type>();
  }
}
