/*
 * Whether a foundation block is prefabricated or cast in situ.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum FoundationBlockCastCondition:int
	{
		Prefabricated,
		InSitu
	}
}
