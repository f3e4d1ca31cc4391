/*
 * General section shapes numbered 0 to 14. The same names have other numbers in ConcreteShape:
 * Rectangle is 2 here but 0 there.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum GeometricShape:int
	{
		Unknown = -1,
		IAsymmetricshape = 0,
		Ishape = 1,
		Rectangle = 2,
		Circle = 3,
		Oval = 4,
		Tshape = 5,
		Lshape = 6,
		Ushape = 7,
		Tubeshape = 8,
		Xshape = 9,
		Zshape = 10,
		Oshape = 11,
		Cshape = 12,
		OAsymmetricshape = 13,
		Polygon = 14
	}
}
