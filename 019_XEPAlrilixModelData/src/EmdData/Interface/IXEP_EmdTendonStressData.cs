/*
 * Declares tendon stress values for one section ID and load case ID, with a validity flag.
 */
namespace XEP_AlrilixModelData.EmdData.Interface
{
	public interface IXEP_EmdTendonStressData : IXEP_EmdElemConvertor
	{
		int SectionID { get; set; }	
		int LcID { get; set; }
		double FinalStress { get; set; }
		double SAT { get; set; }
		double LED { get; set; }
		bool IsValid { get; set; }
	}
}
