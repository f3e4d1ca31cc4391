/*
 * Stiffener thickness steps T6 to T100, stored as 0 to 14 rather than as the thickness itself.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum StiffenerThickness:int
	{
		T6,
		T8,
		T10,
		T12,
		T15,
		T20,
		T25,
		T30,
		T35,
		T40,
		T45,
		T50,
		T60,
		T75,
		T100
	}
}
