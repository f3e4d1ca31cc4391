namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SupportCoordinateType:int
	{
		/// <summary>
		/// None is -1, so the default 0 is Free.
		/// </summary>
		None = -1,
		Free,
		Rigid,
		Flexible,

		// Names of the CAD link's core (005).
		NotSupported = Free,
		SlidingCoordinate = Rigid,
		RigidCoordinate = Rigid
	}
}
