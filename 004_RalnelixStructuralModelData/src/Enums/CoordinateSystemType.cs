namespace Ralnelix.Structural.ModelData.Enums
{
	public enum CoordinateSystemType : int
	{
		/// <summary>
		/// Absolute is 0 and Relative is 1.
		/// </summary>
		Absolute,
		Relative,

		// Names of the CAD link's core (005).
		GCS = Absolute
	}
}
