namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
	public enum DirectionCloseToSurface:int
	{
		/// <summary>
		/// One is 0 and Two is 1.
		/// </summary>
		One,
		Two,

		// Names of the CAD link's core (005).
		Down = One,
		Up = Two
	}
}
