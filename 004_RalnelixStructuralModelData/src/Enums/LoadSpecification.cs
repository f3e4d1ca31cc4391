/*
 * Load specification: standard, temperature or earthquake, with Standard as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadSpecification:int
	{
		Standard,
		Temperature,
		Earthquake
	}
}
