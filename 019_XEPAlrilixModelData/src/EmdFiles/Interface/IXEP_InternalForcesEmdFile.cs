/*
 * Declares an EMD file of internal forces that can be prepared for a section ID and queried for a
 * list of them. The query's section ID defaults to -1.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_InternalForcesEmdFile : IXEP_BaseEmdFile
	{
		void PrepareDocument(int sectionID);
		List<IXEP_EmdInternalForcesData> GetInternalForces(int sectionID = -1);
	}
}
