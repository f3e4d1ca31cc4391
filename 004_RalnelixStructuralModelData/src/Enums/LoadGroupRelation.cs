/*
 * How load groups combine: standard, exclusive, or together.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadGroupRelation:int
	{
		Standard,
		Exclusive,
		Together
	}
}
