/*
 * Load case categories set to fixed negative integer values, with None set to -1.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum RvtLoadCaseCategory:int
	{
		None = -1,
		Dead = -2005211,
		Snow = -2005214,
		Temperature = -2005217,
		Wind = -2005213,
		Live = -2005212,
		RoofLive = -2005215,
		Seismic = -2005218,
		Accidental = -2005216
	}
}
