/*
 * Closed section shape codes numbered 0 to 10, with -1 reserved for an unknown shape.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ClosedShape:int
	{
		Unknown = -1,
		Boxfl = 0,
		Boxweb = 1,
		BoxU2 = 2,
		BoxI2 = 3,
		Box2U_2PI = 4,
		BoxL2 = 5,
		BoxL4 = 6,
		BoxU_Pl = 7,
		BoxPl_L = 8,
		PolygonWithHole = 9,
		I_2Pl = 10
	}
}
