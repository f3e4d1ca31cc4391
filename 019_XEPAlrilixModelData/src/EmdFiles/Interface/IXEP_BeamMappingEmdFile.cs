/*
 * Declares an EMD file that returns beam-in-section data for a given section ID.
 */
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_BeamMappingEmdFile : IXEP_BaseEmdFile
	{
		IXEP_EmdBeamInSectionData GetBeamInSectionData(int sectionID);
	}
}
