/*
 * Rib shapes relative to the slab, with None last at the value 4.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ShapeOfRib:int
	{
		Tsymmetric,
		SlabRight,
		SlabLeft,
		SlabNonSym,
		None
	}
}
