/*
 * Classes an action as permanent or variable, with Permanent as the zero default.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ActionType:int
	{
		Permanent,
		Variable
	}
}
