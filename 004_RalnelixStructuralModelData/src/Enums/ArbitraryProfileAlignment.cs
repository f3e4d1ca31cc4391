/*
 * Where a profile is aligned: default, centre line, one surface, or one corner.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum ArbitraryProfileAlignment:int
	{
		Default,
		CentreLine,
		TopSurface,
		BottomSurface,
		LeftSurface,
		RightSurface,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
