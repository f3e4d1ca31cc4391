/*
 * Lists the four section types: begin, left, right and end.
 */
namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public enum eSectionType
	{
		eBegin,
		eLeft,
		eRight,
		eEnd
	}
}
