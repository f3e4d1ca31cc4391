/*
 * Chooses whether a 2D reinforcement is placed at a point, along a line or within a polygon.
 */
namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    /// <summary>
    /// Geometry definition
    /// </summary>
    public enum GeometryDefinition
    {
        Point,

        Line,

        Polygon
    }
}
