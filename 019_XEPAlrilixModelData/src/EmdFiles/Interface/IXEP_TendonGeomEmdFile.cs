/*
 * Declares an EMD file that returns a single tendon geometry data object.
 */
using XEP_AlrilixModelData.EmdData.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_TendonGeomEmdFile : IXEP_BaseEmdFile
	{
		IXEP_EmdTendonGeomData GetTendonData();
	}
}
