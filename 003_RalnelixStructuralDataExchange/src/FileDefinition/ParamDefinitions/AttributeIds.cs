namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    /// <summary>
    /// Column numbers (p0, p1, ...) of the node table.
    /// </summary>
    public enum AttributeIdNode
    {
        Name = 0,
        CoordX = 1,
        CoordY = 2,
        CoordZ = 3
    }

    /// <summary>
    /// Column numbers of the nodal support table; 1 to 3 are not written.
    /// </summary>
    public enum AttributeIdNodalSupports
    {
        NodeReferenceTable = 0,
        Name = 4,
        SupportType = 5,
        FoundationBlockReferenceTable = 6,
        Angle = 7,
        CoordinateSystemX = 8,
        StiffnessX = 9,
        CoordinateSystemY = 10,
        StiffnessY = 11,
        CoordinateSystemZ = 12,
        StiffnessZ = 13,
        CoordinateSystemRx = 14,
        StiffnessRx = 15,
        CoordinateSystemRy = 16,
        StiffnessRy = 17,
        CoordinateSystemRz = 18,
        StiffnessRz = 19,
        SupportSystem = 20
    }
}
