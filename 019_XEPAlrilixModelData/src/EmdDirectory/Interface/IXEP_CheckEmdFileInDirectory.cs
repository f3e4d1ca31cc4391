/*
 * Declares internal checks of an EMD directory for save and for load, and removal of a named EMD
 * entry from the member list file.
 */
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.EmdFiles.Interface;


namespace XEP_AlrilixModelData.EmdDirectory.Interface
{
	interface IXEP_CheckEmdFileInDirectory
	{
		void CheckDirectorySave(string directoryPath, bool isReinforcementInputed);

		void CheckDirectoryLoad(string directoryPath);

		void CheckAndRemoveFromMemberListFile(string directoryPath, string sEmdName);
	}	
}
