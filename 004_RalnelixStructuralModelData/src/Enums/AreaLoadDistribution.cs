/*
 * How an area load is spread: uniform, along X, along Y, or Points3.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum AreaLoadDistribution:int
	{
		Uniform,
		DirectionX,
		DirectionY,
		Points3
	}
}
