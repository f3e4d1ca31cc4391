/*
 * Axis system for free point loads: GCS, MemberLCS or LoadLCS.
 */
namespace Ralnelix.Structural.ModelData.Enums
{
	public enum PointLoadFreeSystem:int
	{
		GCS,
		MemberLCS,
		LoadLCS
	}
}
