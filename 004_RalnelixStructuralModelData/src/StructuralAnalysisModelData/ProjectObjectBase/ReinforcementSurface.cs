namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum ReinforcementSurface:int
	{
		/// <summary>
		/// Upper is 0 and Lower is 1.
		/// </summary>
		Upper,
		Lower,

		// Names of the CAD link's core (005).
		Top = Upper
	}
}
