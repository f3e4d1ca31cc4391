using Ralnelix.Structural.Analysis.ModelData;
using System.Collections.Generic;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    /// <summary>
    /// TORTETRA XML exchange fig element which defines a single data row with an identifier and a collection of parameters.
    /// Used to organize and store row-specific values within tables, where each row is serialized as a separate element.
    /// </summary>
    public class Row<T> where T : ProjectObjectBase
    {
        /// <summary>Gets or sets the unique identifier for this row within its parent table.</summary>
        public int Id { get; set; }
        
        /// <summary>Gets or sets the collection of parameters/columns defined for this row.</summary>
        public List<ParamDefinition<T>> Params { get; set; }
    }
}
