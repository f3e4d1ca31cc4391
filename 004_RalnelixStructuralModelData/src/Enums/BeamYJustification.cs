/*
 * Horizontal justification as bit values 8 and 16, which match Left and Right in
 * MemberSystemLineAlignment.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum BeamYJustification:int
	{
		Left = 8,
		Center = 0,
		Origin=0,
		Right = 16		
	}
}
