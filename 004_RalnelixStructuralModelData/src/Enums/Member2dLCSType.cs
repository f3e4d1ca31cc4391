/*
 * Local axis type for 2D members; Standard is the only member.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum Member2dLCSType:int
	{
		Standard
	}
}
