namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LineLoadLocation:int
	{
		/// <summary>
		/// Length is 0 and Projection is 1.
		/// </summary>
		Length,
		Projection,

		// Names of the CAD link's core (005).
		Projected = Projection
	}
}
