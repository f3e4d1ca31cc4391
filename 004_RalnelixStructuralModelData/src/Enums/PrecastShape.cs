/*
 * Precast section shapes numbered 0 to 6, with -1 meaning unknown.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PrecastShape:int
	{
		Unknown = -1,
		SingleT = 0,
		DoubleT = 1,
		Precast3 = 2,
		Precast4 = 3,
		Precast5 = 4,
		Precast6 = 5,
		Precast7 = 6
	}
}
