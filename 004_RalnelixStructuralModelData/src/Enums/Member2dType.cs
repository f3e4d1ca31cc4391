namespace Ralnelix.Structural.ModelData.Enums
{
	public enum Member2dType:int
	{
		/// <summary>
		/// Plate is 0, Wall is 1 and Shell is 2.
		/// </summary>
		Plate,
		Wall,
		Shell,

		// Names of the CAD link's core (005).
		PlaneArea = Plate,
		GENERIC = Plate,
		Slab = Plate,
		WALL = Wall
	}
}
