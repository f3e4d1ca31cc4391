namespace Ralnelix.Structural.ModelData
{
	public enum EdgeType:int
	{
		/// <summary>
		/// Values run from 0 to 5 in order; adding a member in the middle renumbers those after it.
		/// </summary>
		Lower,
		Upper,
		SideLeft,
		SideRight,
		EdgeY,
		EdgeZ,

		// Names of the CAD link's core (005).
		Bottom = Lower,
		Top = Upper,
		Left = SideLeft,
		Right = SideRight,
		Horizontals = EdgeY,
		Diagonals = EdgeZ
	}
}
