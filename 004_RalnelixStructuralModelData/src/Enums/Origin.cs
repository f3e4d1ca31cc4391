/*
 * Measures positions either from the start or from the end.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum Origin:int
	{
		FromStart,
		FromEnd
	}
}
