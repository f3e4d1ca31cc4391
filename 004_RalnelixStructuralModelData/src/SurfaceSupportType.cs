/*
 * Surface support type; Individual, at zero, is the only member.
 */
namespace Ralnelix.Structural.ModelData
{
	public enum SurfaceSupportType:int
	{
		Individual
	}
}
