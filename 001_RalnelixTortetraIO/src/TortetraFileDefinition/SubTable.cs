using Ralnelix.Structural.Analysis.ModelData;
using System.Collections.Generic;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition
{
    /// <summary>
    /// TORTETRA XML exchange fig element which groups rows of parameters under a single table definition.
    /// Used to organize parameter data into logical sections within a project element.
    /// </summary>
    public class SubTable<T> where T : ProjectObjectBase
    {
        /// <summary>
        /// Gets or sets the collection of rows that comprise this table.
        /// Each row contains one or more parameter columns.
        /// </summary>
        public List<Row<T>> Rows { get; set; }
    }
}
