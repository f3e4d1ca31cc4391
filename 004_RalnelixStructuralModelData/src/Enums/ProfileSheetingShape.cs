/*
 * Trough form of a sheeting profile: re-entrant or open.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ProfileSheetingShape:int
	{
		Re_Entrant_Trough,
		Open_Trough
	}
}
