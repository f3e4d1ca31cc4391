namespace Ralnelix.Structural.ModelData.Enums
{
	public enum Member2dThicknessType:int
	{
		Constant,
		Variable,
		/// <summary>
		/// Orthotropic is pinned to 5; values 2 to 4 are unused.
		/// </summary>
		Orthotropic = 5,

		// Names of the CAD link's core (005).
		Actual = Constant
	}
}
