/*
 * Imperial template load groups; Temperature is 6, so no member has the value 5.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadGroupCoeffForImperialTemplate:int
	{
		Live,
		RoofLive,
		Wind,
		Snow,
		EarthQuake,
		Temperature = 6
	}
}
