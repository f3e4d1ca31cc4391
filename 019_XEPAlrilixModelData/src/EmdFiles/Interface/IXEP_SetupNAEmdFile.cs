/*
 * Declares an EMD setup file that returns its SetupNA data.
 */
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_SetupNAEmdFile : IXEP_BaseEmdFile
	{
		IXEP_EmdSetupNAData GetSetupNAData();
	}
}
