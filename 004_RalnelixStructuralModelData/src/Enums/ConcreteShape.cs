/*
 * Concrete section shapes numbered from 0, with -1 meaning unknown.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ConcreteShape:int
	{
		Unknown = -1,
		Rectangle = 0,
		IAsymmetricshape = 1,
		Tshape = 2,
		Lshape = 3,
		Circle = 4,
		Oval = 5,
		LInverted = 6
	}
}
