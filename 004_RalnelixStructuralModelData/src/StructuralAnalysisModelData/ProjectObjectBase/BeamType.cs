/*
 * Beam kind: beams and ribs together (0), or column (1).
 */
namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum BeamType:int
	{
		Beams_Ribs,
		Column
	}
}
