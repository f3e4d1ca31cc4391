/*
 * Position choices: None, Begin, End, Both or BothSep, with None as zero.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum Location:int
	{
		None,
		Begin,
		End,
		Both,
		BothSep
	}
}
