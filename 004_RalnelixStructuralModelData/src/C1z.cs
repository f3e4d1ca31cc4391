/*
 * Enum with a single member, Flexible, which is its zero default.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum C1z:int
	{
		Flexible
	}
}
