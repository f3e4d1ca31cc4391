/*
 * Declares an EMD member info file that reports the member name.
 */
namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_MemberInfoEmdFile : IXEP_BaseEmdFile
	{
		string GetMemberName();
	}
}
