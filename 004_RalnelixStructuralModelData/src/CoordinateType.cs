/*
 * Marks coordinates as absolute or relative, with the absolute member as the zero default.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum CoordinateType:int
	{
		Absoulte,
		Relative
	}
}
