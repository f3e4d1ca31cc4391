namespace Ralnelix.Structural.ModelData.Enums
{
	public enum MemberEnd:int
	{
		/// <summary>
		/// End1 is 0 and End2 is 1.
		/// </summary>
		End1,
		End2,

		// Names of the CAD link's core (005).
		Start = End1
	}
}
