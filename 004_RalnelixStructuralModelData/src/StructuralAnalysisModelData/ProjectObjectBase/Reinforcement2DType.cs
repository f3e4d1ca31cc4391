/*
 * 2D reinforcement given as bars (0) or as mesh (1).
 */
namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum Reinforcement2DType:int
	{
		Bars,
		Mesh
	}
}
