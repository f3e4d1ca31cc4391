/*
 * Declares an EMD file of member setup data: member type, longitudinal and stirrup inputs per
 * member type name with their material references, beam stirrup alpha, corrosion and creep setup,
 * and design working life. Longitudinal input can also be written back.
 */
using XEP_AlrilixModelData.EmdData.Inputs;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_MemberDataFromSetupEmdFile : IXEP_BaseEmdFile
	{
		int GetMemberType();

		IXEP_LongitudinalIO GetLongitudinal(string memberTypeName);
		void SetLongitudinal(IXEP_LongitudinalIO cover, string memberTypeName);
		string GetLongitudinalMaterialRef(string memberTypeName);

		IXEP_StirrupsIO GetStirrups(string memberTypeName);
		string GetStirrupsMaterialRef(string memberTypeName);

		double GetBeamStirrupsAlpha();

		IXEP_CorrosionAttack GetCorrosionAttack();		
		IXEP_CreepSetupData GetCreepSetupData();

		int GetDesignWorkingLife();
		EmdData.Interface.IXEP_MemberDataFromSetupData GetMemberDataFromSetupData();
	}
}
