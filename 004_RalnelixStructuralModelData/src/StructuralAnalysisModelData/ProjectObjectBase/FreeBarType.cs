/*
 * Kind of free bar: longitudinal bar or stirrup.
 */
namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum FreeBarType:int
	{
		Longitudinal,
		Stirrup
	}
}
