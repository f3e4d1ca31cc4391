/*
 * Declares per-tendon data, convertible as an EMD element: a section ID, X and Y values, a string
 * link and a tendon section ID.
 */
namespace XEP_AlrilixModelData.EmdData.Interface
{
	public interface IXEP_EmdTendonData : IXEP_EmdElemConvertor
	{		
		int SectionID { get; set; }		
		double X { get; set; }		
		double Y { get; set; }	
		string TendonLink { get; set; }		
		int TendonSectionID { get; set; }		
	}
}
