/*
 * Declares an EMD setup file that returns its setup data.
 */
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_SetupEmdFile : IXEP_BaseEmdFile
	{
		IXEP_EmdSetupData GetSetupData();
	}
}
