/*
 * Three degrees to which an item lies inside something: all of it, part of it, or most of it.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum AllocationType:int
	{
		AllInside,
		PartInside,
		MajorPartInside
	}
}
