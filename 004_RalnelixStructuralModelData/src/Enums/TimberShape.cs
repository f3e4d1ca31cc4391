/*
 * Timber section shapes numbered 0 to 15, with -1 reserved for an unknown shape.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum TimberShape:int
	{
		Unknown = -1,
		Rectangle = 0,
		Circle = 1,
		Rec2 = 2,
		Rec3 = 3,
		Tshape = 4,
		IAsymmetricshape = 5,
		Ishape = 6,
		Rect2 = 7,
		Rect3 = 8,
		Cross = 9,
		Elfill2_1 = 10,
		Elfill2_3 = 11,
		Elfill3_2 = 12,
		Boxshape = 13,
		Box1 = 14,
		Box2 = 15
	}
}
