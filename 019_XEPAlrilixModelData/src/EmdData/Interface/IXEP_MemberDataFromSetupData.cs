/*
 * Declares member settings taken from setup: two angle doubles and integer codes named for method,
 * strength type and deflection limits.
 */
namespace XEP_AlrilixModelData.EmdData.Interface
{
	public interface IXEP_MemberDataFromSetupData : IXEP_EmdElemConvertor
	{
		double Theta { get; set; }	
		double AngleOfCompressionStrut { get; set; }
		int Method { get; set; }
		int TypeStrengthForCrackingForces { get; set; }
		int MaxTotalDeflection1D { get; set; }
		int MaxAdditionalDeflection1D { get; set; }
	}
}
