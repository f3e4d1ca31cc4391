/*
 * Welded sheet section shape codes running 0 to 17, with -1 reserved for an unknown shape.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SheetWeldedShape:int
	{
		Unknown = -1,
		Iw = 0,
		Iwn = 1,
		Uw = 2,
		Tw = 3,
		Lw = 4,
		IIw = 5,
		TTw = 6,
		Iw_2L = 7,
		Lw_LI = 8,
		Iw_Lr = 9,
		IXw = 10,
		IXwn = 11,
		IW_Twl = 12,
		Iw_Twr = 13,
		Iw_rail = 14,
		Iwn_rail = 15,
		SIN1 = 16,
		SIN2 = 17
	}
}
