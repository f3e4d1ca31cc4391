namespace Ralnelix.Structural.ModelData.Enums
{
	public enum FEMType:int
	{
		/// <summary>
		/// Standard is 0 and AxialForceOnly is 1.
		/// </summary>
		Standard,
		AxialForceOnly,

		// Names of the CAD link's core (005).
		MembranElement
	}
}
