/*
 * Member alignment: top, centre or bottom, numbered 0 to 2.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum MemberAlignment:int
	{
		Top,
		Centre,
		Bottom
	}
}
