/*
 * Built-in beam shape codes numbered 0 to 3, with -1 meaning unknown.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum BuildInBeamShape:int
	{
		Unknown = -1,
		SFB = 0,
		IFBA = 1,
		IFBB = 2,
		THQ = 3
	}
}
