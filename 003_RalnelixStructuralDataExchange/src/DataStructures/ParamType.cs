/*
 * Enum of ten parameter kinds, from scalar values to enums, sub-tables, references, lists and
 * messages.
 */
namespace Ralnelix.Structural.DataExchange.DataStructures
{
    public enum ParamType
    {
        Integer,
        Real,
        String,
        Enum,
        SubTable,
        Reference,
        StrongReference,
        Custom,
        ParamsList,
        Message
    }
}
