/*
 * IBC template load groups; no member has the value 4 or 8.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LoadGroupCoeffForIBCTemplate:int
	{
		Live,
		RoofLive,
		Wind,
		Snow,
		EarthQuake = 5,
		Rain,
		Temperature,
		MaxSeismic = 9,
		Lateral,
		Fluids
	}
}
