/*
 * Edge shapes of 2D members. The values skip 3 and 8, and PointOnArc is -1.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum Member2dEdgeType:int
	{
		PointOnArc = -1,
		Line,
		CircleArc,
		CircleByCentreAndVertex,
		CircleBy3Points = 4,
		ParabolicArc,
		Bezier,
		Spline,
		LineStrip = 9,
		None,

		// Names of the CAD link's core (005).
		Arc = Line,
		esRazorNode = Line,
		esStraight = Line,
		esArc = CircleArc,
		esCircle = CircleByCentreAndVertex,
		Edge_None = None
	}
}
