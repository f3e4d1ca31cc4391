/*
 * Load validity by Z: all, negative, positive, FromTo, zero, or one sign together with zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadValidity:int
	{
		All,
		NegativeZ,
		PositiveZ,
		FromTo,
		ZeroZ,
		NegativeZWithZero,
		PositiveZWithZero
	}
}
