/*
 * Measures from the start or the end, using the same values as Origin.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum OrigionType:int
	{
		FromStart,
		FromEnd
	}
}
