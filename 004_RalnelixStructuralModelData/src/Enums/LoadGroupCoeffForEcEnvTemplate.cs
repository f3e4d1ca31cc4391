/*
 * Load group categories A to H, then snow, wind and temperature, numbered 0 to 10 in a row.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadGroupCoeffForEcEnvTemplate:int
	{
		CatA,
		CatB,
		CatC,
		CatD,
		CatE,
		CatF,
		CatG,
		CatH,
		Snow,
		Wind,
		Temperature
	}
}
