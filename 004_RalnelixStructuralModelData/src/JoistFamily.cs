/*
 * Joist families Standard, KCS, Special and Girder, numbered 0 to 3.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum JoistFamily:int
	{
		Standard,
		KCS,
		Special,
		Girder
	}
}
