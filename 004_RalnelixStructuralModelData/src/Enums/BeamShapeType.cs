/*
 * Shapes a beam can take; the names after RoundEdged alias earlier values instead of adding new
 * ones.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum BeamShapeType:int
	{
		Line,
		Arc,
		ParabolicArc,
		BezierCurve,
		Spline,
		PolyLine,
		Chamfered,
		RoundEdged,

		// Names of the CAD link's core (005).
		Straight = Line,
		Curved = Arc,
		Freeform = Spline,
		Converted = PolyLine,
		/// <summary>
		/// Beam, Pillar, Columns and Rectangular all equal Line, so they cannot be told apart.
		/// </summary>
		Beam = Line,
		Pillar = Line,
		Columns = Line,
		Rectangular = Line
	}
}
