namespace Ralnelix.Structural.ModelData
{
	public enum EdgeCornerType:int
	{
		/// <summary>
		/// Values run from 0 to 3, with BothCorners last at 3.
		/// </summary>
		NoCorners,
		BeginCorner,
		EndCorner,
		BothCorners,

		// Names of the CAD link's core (005).
		Normal = NoCorners,
		Node = BothCorners,
		Middle,
		Middle1,
		RightUp
	}
}
