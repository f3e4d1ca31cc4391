/*
 * Vertical justification as bit values 2 and 4, which match Top and Bottom in
 * MemberSystemLineAlignment.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum BeamZJustification:int
	{
		Top = 2,
		Center = 0,
		Origin=0,
		Bottom = 4
	}
}
