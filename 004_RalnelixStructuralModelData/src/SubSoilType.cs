/*
 * Subsoil condition, undrained or drained, with Undrained as zero.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum SubSoilType:int
	{
		Undrained,
		Drained
	}
}
