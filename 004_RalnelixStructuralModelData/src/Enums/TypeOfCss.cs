/*
 * Cross-section variation: Prismatic, Param_Haunch or Two_Css, with Prismatic as zero.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum TypeOfCss:int
	{
		Prismatic,
		Param_Haunch,
		Two_Css
	}
}
