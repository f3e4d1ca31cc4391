/*
 * Groups rows of type-T parameter definitions into a sub-table. Rows is never null after
 * construction.
 */
using Ralnelix.Structural.ModelData;
using System.Collections.Generic;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table
{
    public class SubTable<T> where T : ProjectObjectBase
    {
        public List<Row<T>> Rows { get; set; }

        public SubTable()
        {
            Rows = new List<Row<T>>();
        }
  
    }
}
