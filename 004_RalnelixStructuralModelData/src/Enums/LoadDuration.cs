/*
 * Load duration classes, ordered from Long (0) to Instantaneous (3).
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadDuration:int
	{
		Long,
		Medium,
		Short,
		Instantaneous
	}
}
