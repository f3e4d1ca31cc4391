/*
 * Opening shapes numbered from 0, with UnKnown at -1.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum MemberOpeningShape:int
	{
		UnKnown = -1,
		Rectangular,
		Circular,
		CrossSection
	}
}
