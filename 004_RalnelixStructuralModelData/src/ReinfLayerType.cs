namespace Ralnelix.Structural.ModelData
{
	public enum ReinfLayerType:int
	{
		/// <summary>
		/// Values are implicit from Basic at 0 to DetailingCorner at 3.
		/// </summary>
		Basic,
		Additional,
		DetailingSpacing,
		DetailingCorner,

		// Names of the CAD link's core (005).
		Normal = Basic
	}
}
