namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PointLoadDirection:int
	{
		/// <summary>
		/// X is 0, Y is 1 and Z is 2.
		/// </summary>
		X,
		Y,
		Z,

		// Names of the CAD link's core (005).
		GlobalX = X,
		GlobalY = Y,
		GlobalZ = Z
	}
}
