namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PlateAnalysisModel:int
	{
		/// <summary>
		/// None is 0, and Unknown is 2 rather than the default.
		/// </summary>
		None,
		Standard,
		Unknown,
		Metal_Deck,
		Composite_Deck,
		Load_Panel,

		// Names of the CAD link's core (005).
		PLATE_WALL_ANALYSYS = Standard
	}
}
