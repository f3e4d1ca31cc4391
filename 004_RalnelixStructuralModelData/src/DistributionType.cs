/*
 * Chooses whether a distribution is set by spacing or by start and end.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum DistributionType:int
	{
		Spacing,
		StartEnd
	}
}
