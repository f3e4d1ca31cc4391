/*
 * Declares an EMD places file that lists section data and the section count, and gives each
 * section's position by ID.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_PlacesEmdFile : IXEP_BaseEmdFile
	{
		IEnumerable<IXEP_EmdSectionData> GetSectionsData();

		int GetSectionCount();
		double GetSectionPos(int sectionID);
	}
}
