namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadDirection:int
	{
		/// <summary>
		/// The order alternates negative then positive for each axis, Z first: NegativeZ is 0 and
		/// PositiveX is 5.
		/// </summary>
		NegativeZ,
		PositiveZ,
		NegativeY,
		PositiveY,
		NegativeX,
		PositiveX,

		// Names of the CAD link's core (005).
		XG = PositiveX,
		YG = PositiveY,
		ZG = PositiveZ,
		X = PositiveX + 1,
		Y,
		Z
	}
}
