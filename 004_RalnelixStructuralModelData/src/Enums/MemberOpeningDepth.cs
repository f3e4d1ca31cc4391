/*
 * Whether a member opening goes all the way through or only part of the way.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum MemberOpeningDepth:int
	{
		Full,
		Partial
	}
}
