/*
 * Thin-walled section shapes numbered 0 to 12 in sequence, with -1 reserved for an unknown shape.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum GeomThinWalledShape:int
	{
		Unknown = -1,
		I = 0,
		RHS = 1,
		CHS = 2,
		Angle = 3,
		Channel = 4,
		T = 5,
		Fullrectangular = 6,
		Fullcircle = 7,
		AsymmetricI = 8,
		RolledZ = 9,
		Coldformedchannelsection = 10,
		ColdformedCsection = 11,
		ColdformedZsection = 12
	}
}
