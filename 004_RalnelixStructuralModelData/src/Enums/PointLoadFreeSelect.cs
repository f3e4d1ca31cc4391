/*
 * Auto or Select mode for free point loads, with Auto as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PointLoadFreeSelect:int
	{
		Auto,
		Select
	}
}
