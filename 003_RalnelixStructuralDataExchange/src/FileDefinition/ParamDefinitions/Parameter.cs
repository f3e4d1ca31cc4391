/*
 * Plain holder of one parameter's id, type, value and integer reference, with no behaviour of its
 * own.
 */
using Ralnelix.Structural.DataExchange.DataStructures;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    public class Parameter
    {
        public int Id { get; set; }
        public ParamType ParamType { get; set; }
        public object Value { get; set; }
        public int Reference { get; set; }
    }
 }
