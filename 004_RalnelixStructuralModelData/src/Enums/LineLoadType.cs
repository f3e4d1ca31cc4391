/*
 * Where a line load comes from: an applied force or self weight.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LineLoadType:int
	{
		Force,
		SelfWeight
	}
}
