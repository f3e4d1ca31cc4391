namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadGroupType:int
	{
		/// <summary>
		/// Permanent is 0 and Seismic is 3.
		/// </summary>
		Permanent,
		Variable,
		Accidental,
		Seismic,

		// Names of the CAD link's core (005).
		Maintenance = Variable
	}
}
