/*
 * Two-valued enum that marks content as either Export or Import.
 */
namespace Ralnelix.Structural.DataExchange.DataStructures
{
    public enum ContentType
    {
        Export,
        Import
    }
}
