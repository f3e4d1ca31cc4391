/*
 * Member orientation about Y (0) or Z (1).
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum MemberOrientaion:int
	{
		Y,
		Z
	}
}
