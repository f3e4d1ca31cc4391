/*
 * Chooses whether cut numbers are found automatically (0) or given by the user (1).
 */
namespace Ralnelix.Structural.ModelData
{
	public enum CalcOfCutNumbers:int
	{
		Automatic,
		User
	}
}
