namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    /// <summary>
    /// Enum for the type of structure
    /// </summary>
    public enum StructureType
    {
        /// <summary>
        /// Beam is 0, the default.
        /// </summary>
        Beam,
        TrussXZ,
        FrameXZ,
        TrussXYZ,
        FrameXYZ,
        GridXY,
        PlateXY,
        WallXY,
        GeneralXYZ
    }
}
