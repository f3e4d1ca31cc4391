namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum GeometryDefinition:int
	{
		/// <summary>
		/// Point is 0, Line is 1 and Polygon is 2.
		/// </summary>
		Point,
		Line,
		Polygon,
		ByParameters,

		// Names of the CAD link's core (005).
		FreeGeometry = Polygon
	}
}
