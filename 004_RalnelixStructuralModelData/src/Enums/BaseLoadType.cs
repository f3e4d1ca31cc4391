namespace Ralnelix.Structural.ModelData.Enums
{
	public enum BaseLoadType:int
	{
		/// <summary>
		/// The single member, Force, is 0.
		/// </summary>
		Force,
		Load,

		// Names of the CAD link's core (005).
		Variable = Load
	}
}
