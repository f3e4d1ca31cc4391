/*
 * Declares an EMD file that returns its load combi data as a list.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_LoadEmdFile : IXEP_BaseEmdFile
	{
		List<IXEP_EmdLoadCombiData> GetLoad();
	}
}
