/*
 * Load transfer along the panel's local X, its local Y, or all directions.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadTransferDirection:int
	{
		X_LCS_Panel,
		Y_LCS_Panel,
		All_LCS_Panel
	}
}
