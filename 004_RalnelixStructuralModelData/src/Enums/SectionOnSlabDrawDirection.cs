/*
 * Directions for drawing a section on a slab, from upright to the element through to result-based.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SectionOnSlabDrawDirection:int
	{
		UprightToElement,
		ElementPlane,
		Xdirection,
		Ydirection,
		Zdirection,
		AccordingToResultService
	}
}
