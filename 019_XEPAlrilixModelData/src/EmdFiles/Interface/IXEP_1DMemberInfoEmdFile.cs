/*
 * Declares a one-dimensional member info file that reports member length and prismatic state.
 */
using XEP_AlrilixModelData.EmdData.Inputs;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_1DMemberInfoEmdFile : IXEP_BaseEmdFile
	{
		double GetMemberLength();
		bool IsPrismatic();
	}
}
