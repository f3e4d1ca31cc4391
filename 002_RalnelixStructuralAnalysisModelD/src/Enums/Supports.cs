namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    /// <summary>
    /// Enum for the constraint of a support degree of freedom
    /// </summary>
    public enum SupportCoordinateType
    {
        /// <summary>
        /// None is -1 and Free is 0, so a default-initialized field reads Free, not None.
        /// </summary>
        None = -1,
        Free = 0,
        Rigid = 1,
        Flexible = 2
    }

    /// <summary>
    /// Enum for the validity range of a member support
    /// </summary>
    public enum SupportMemberValidityRange
    {
        /// <summary>
        /// All is 0, so a default applies the support in both Z directions.
        /// </summary>
        All,
        MinusZ,
        PlusZ
    }

    /// <summary>
    /// Enum for the coordinate system of a support
    /// </summary>
    public enum SupportSystem
    {
        GCS,
        LCS
    }

    /// <summary>
    /// Enum for the type of support
    /// </summary>
    public enum SupportType
    {
        /// <summary>
        /// Standard is 0, the default.
        /// </summary>
        Standard,
        FoundationBlock,
        Column
    }

    /// <summary>
    /// Enum for the type of slab support
    /// </summary>
    public enum SlabSupportType
    {
        /// <summary>
        /// Both is 2, its own member and not a sum of flags.
        /// </summary>
        Individual,
        Soilin,
        Both
    }
}
