/*
 * How a line load varies: Uniform or Trapez, with Uniform as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum LineLoadDistribution:int
	{
		Uniform,
		Trapez
	}
}
