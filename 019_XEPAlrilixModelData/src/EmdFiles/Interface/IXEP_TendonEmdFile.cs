/*
 * Declares an EMD file that returns its tendon bar data as a list.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_TendonEmdFile : IXEP_BaseEmdFile
	{
		List<IXEP_EmdTendonData> GetTendonBars();
	}
}
