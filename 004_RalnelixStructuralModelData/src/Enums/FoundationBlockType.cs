/*
 * Foundation block form, prismatic or pyramidal, with Prismatic as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum FoundationBlockType:int
	{
		Prismatic,
		Pyramidal
	}
}
