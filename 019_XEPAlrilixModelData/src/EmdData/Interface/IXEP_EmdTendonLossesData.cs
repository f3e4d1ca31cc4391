/*
 * Declares tendon loss values for one section ID and load case ID: several named loss doubles plus
 * a validity flag, convertible as an EMD element.
 */
namespace XEP_AlrilixModelData.EmdData.Interface
{
	public interface IXEP_EmdTendonLossesData : IXEP_EmdElemConvertor
	{
		int SectionID { get; set; }	
		int LcID { get; set; }
		double Frictional_loss { get; set; }
		double Anchorage_loss { get; set; }
		double Short_term_relax { get; set; }
		double SAT { get; set; }
		double Relaxation_passed { get; set; }
		double Relax_to_be_passed { get; set; }
		bool IsValid { get; set; }
	}
}
