namespace Ralnelix.Structural.DataExchange.FileDefinition.Table
{
    /// <summary>
    /// Column numbers of a row in a member's table of geometry.
    /// </summary>
    public enum Member2dGeometryMap
    {
        IsSupport = 0,
        Node = 1,
        Type = 2
    }
}
