/*
 * Declares an EMD file that returns its check settings data.
 */
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_CheckSettingsEmdFile : IXEP_BaseEmdFile
	{
		IXEP_EmdCheckSettingsData GetCheckSettingsData();
	}
}
