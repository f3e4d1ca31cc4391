/*
 * Codes for paired section shapes, numbered 0 to 18, with -1 reserved for an unknown shape.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PairsShape:int
	{
		Unknown = -1,
		I2 = 0,
		UC2 = 1,
		UO2 = 2,
		LT2 = 3,
		LX2 = 4,
		LU2 = 5,
		LX4 = 6,
		LU4 = 7,
		LTn2 = 8,
		LUn2 = 9,
		LXr2 = 10,
		xTube2 = 11,
		xLC4 = 12,
		Ivar = 13,
		CFUo2 = 14,
		CFUc2 = 15,
		CFCo2 = 16,
		CFCc2 = 17,
		CFLT2 = 18
	}
}
