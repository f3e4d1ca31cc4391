/*
 * Axis system of a support: GCS (0) or LCS (1).
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SupportSystem:int
	{
		GCS,
		LCS
	}
}
