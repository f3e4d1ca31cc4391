using Ralnelix.Structural.Analysis.ModelData.Helper;

namespace Ralnelix.Structural.Analysis.ModelData.Enums
{
    /// <summary>
    /// Enum to define the projection   
    /// </summary>
    public enum LineLoadLocation
    {
        Length,
        Projection
    }

    /// <summary>
    /// Enum to define the line load Distribution
    /// </summary>
    public enum LineLoadDistribution
    {
        /// <summary>
        /// Uniform is 0, so a default load is uniform.
        /// </summary>
        Uniform,
        Trapez
    }

    /// <summary>
    /// Enum to define edge of member2d
    /// </summary>
    public enum LineLoadMember2dEdgeType
    {
        /// <summary>
        /// Order-based: K1 is 0 through K4 is 3.
        /// </summary>
        K1,
        K2,
        K3,
        K4
    }
}
