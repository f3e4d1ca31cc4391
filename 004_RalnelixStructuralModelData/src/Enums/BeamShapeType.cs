namespace Ralnelix.Structural.ModelData.Enums
{
	public enum BeamShapeType:int
	{
		/// <summary>
		/// Line is 0 and PolyLine is 5, from declaration order.
		/// </summary>
		Line,
		Arc,
		ParabolicArc,
		BezierCurve,
		Spline,
		PolyLine,
		Chamfered,
		RoundEdged
	}
}
