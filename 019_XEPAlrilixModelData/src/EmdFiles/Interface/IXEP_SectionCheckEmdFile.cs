/*
 * Declares a section check EMD file that sets template selections by name and an additional data
 * name, and saves itself to a directory path.
 */
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_SectionCheckEmdFile : IXEP_BaseEmdFile
	{
		void SetTemplateName(string templateName, string checkName, bool selected);
		void SetSelectedByName(string templateName, bool selected);
		void SetAddDataName(string addDataName);
		void SaveFile(string emdDirPath);
	}
}
