/*
 * Kinds of curve: none, arc, helix, ellipse, two spline forms, and line.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum CurveType:int
	{
		None,
		Arc,
		CylindricalHelix,
		Ellipse,
		HermiteSpline,
		Line,
		NurbSpline
	}
}
