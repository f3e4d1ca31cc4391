/*
 * Declares an EMD file that returns its tendon loss data as a list.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_TendonLossesEmdFile : IXEP_BaseEmdFile
	{
		List<IXEP_EmdTendonLossesData> GetTendonLosses();
	}
}
