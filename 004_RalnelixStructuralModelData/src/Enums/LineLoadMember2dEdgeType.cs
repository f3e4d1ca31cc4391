/*
 * Four edge codes, K1 to K4, with the values 0 to 3.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LineLoadMember2dEdgeType:int
	{
		K1,
		K2,
		K3,
		K4
	}
}
