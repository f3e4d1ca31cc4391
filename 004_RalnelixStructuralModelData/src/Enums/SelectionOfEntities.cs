/*
 * Which entities to take: all, the user's selection, or by type.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SelectionOfEntities:int
	{
		All,
		UserSelection,
		ByType
	}
}
