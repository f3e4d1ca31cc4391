/*
 * Slab support: Individual, Soilin, or both, with Individual as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SlabSupportType:int
	{
		Individual,
		Soilin,
		Both
	}
}
