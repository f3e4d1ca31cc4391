/*
 * Where a member support acts by Z: all, minus, or plus.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum SupportMemberValidityRange:int
	{
		All,
		MinusZ,
		PlusZ
	}
}
