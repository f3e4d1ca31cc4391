/*
 * Mesh code choices: All at zero, followed by fourteen named codes numbered 1 to 14.
 */
namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum MeshCode:int
	{
		All,
		CSN,
		EC,
		DIN,
		ONORM,
		AISC_ASD,
		AISC_LRFD,
		NEN,
		STN,
		France,
		SIA,
		British_standard,
		Korea,
		China,
		India
	}
}
