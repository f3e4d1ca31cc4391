namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LCS:int
	{
		/// <summary>
		/// Standard is 0, so it is the default.
		/// </summary>
		Standard,
		Y_ByVector,
		Z_ByVector,
		Y_ByPoint,
		Z_ByPoint,
		Z_FromUCS,

		// Names of the CAD link's core (005).
		MemberSystem = Standard
	}
}
