/*
 * Declares an EMD file that returns its ConStages data as a list.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_ConStagesEmdFile : IXEP_BaseEmdFile
	{
		List<IXEP_EmdConStagesData> GetConStages();
	}
}
