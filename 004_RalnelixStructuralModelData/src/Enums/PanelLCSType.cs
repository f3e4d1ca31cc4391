/*
 * Ways to set a panel's local axes, with Standard as the zero default.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PanelLCSType:int
	{
		Standard,
		PerpendicularToVector,
		CongruentWithLine,
		SmallestAngleWithVector,
		TiltOfVectorDefinedByPoint,
		TiltVectorNormalToLine
	}
}
