/*
 * Load kinds: self weight, standard or static, with SelfWeight as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadType:int
	{
		SelfWeight,
		Standard,
		Static
	}
}
