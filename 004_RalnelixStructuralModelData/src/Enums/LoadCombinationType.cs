/*
 * Kinds of load combination, numbered 0 to 11; the trailing names alias existing members.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadCombinationType:int
	{
		EnvelopeUltimate,
		EnvelopeServiceability,
		LinearUltimate,
		LinearServiceability,
		EN_ULS_STR_GEO_SetB,
		EN_Accidental_1,
		EN_Accidental_2,
		EN_Seismic,
		EN_SLS_Characteristic,
		EN_SLS_Frequent,
		EN_SLS_Quasi_permanent,
		EN_ULS_STR_GEO_SetC,

		// Names of the CAD link's core (005).
		ULS = LinearUltimate,
		/// <summary>
		/// Rare shares the value 3 with LinearServiceability.
		/// </summary>
		Rare = LinearServiceability
	}
}
