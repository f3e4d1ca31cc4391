/*
 * Rolled steel shapes with fixed codes that are not consecutive. No member is 0, and -1 means
 * unknown.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SteelRolledShape:int
	{
		Unknown = -1,
		IShape = 1,
		RectangularHollow = 2,
		CircularHollow = 3,
		LShape = 4,
		CShape = 5,
		TShape = 6,
		Rectangle = 7,
		Circle = 11,
		IAsymmetricShape = 101,
		ZShape = 102,
		ColdRolled = 110,
		Rail = 151,
		VirtualJoist = 160
	}
}
