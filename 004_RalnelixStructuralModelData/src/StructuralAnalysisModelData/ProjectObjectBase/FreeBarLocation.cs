/*
 * Where a free bar lies: none, begin, end, both, or both separated, with the same values as
 * Location.
 */
namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum FreeBarLocation:int
	{
		None,
		Begin,
		End,
		Both,
		BothSeparated
	}
}
