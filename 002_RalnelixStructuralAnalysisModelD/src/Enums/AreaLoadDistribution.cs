namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    /// <summary>
    /// Enum for the area load distribution
    /// </summary>
    public enum AreaLoadDistribution
    {
        Uniform,
        DirectionX,
        DirectionY,
        /// <summary>
        /// Points3 is the fourth mode, after uniform and the two single-axis modes.
        /// </summary>
        Points3
    }
}
