/*
 * A sub-table row: an integer id plus parameter definitions typed to the same project object as
 * the table.
 */
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.Table
{
    public class Row<T> where T : ProjectObjectBase
    {
        public int Id { get; set; }

        public List<ParamDefinition<T>> Params { get; set; }

    }
}
