/*
 * Kind of support: standard, foundation block, or column.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SupportType:int
	{
		Standard,
		FoundationBlock,
		Column
	}
}
