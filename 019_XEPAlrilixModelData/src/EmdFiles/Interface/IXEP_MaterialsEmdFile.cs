/*
 * Declares an EMD materials file. It validates a material given by ID or name and resolves it to a
 * name, maps names to base materials and references, and lists concrete, reinforcement and
 * prestress materials.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdData.Inputs;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_MaterialsEmdFile : IXEP_BaseEmdFile
	{
		bool IsMaterialIDOrNameValid(string matIDOrName);
		string GetMaterialName4MaterialIDOrName(string matIDOrName);

		string GetBaseMaterial(string matNameEnum);
		string GetMaterialRef(string matName);
		List<IXEP_EmdConcreteMaterialData> GetConcreteMaterialsList();
		List<IXEP_EmdReinforcementMaterialData> GetReinforcementMaterialsList();
		List<IXEP_EmdPrestressMaterialData> GetPrestressMaterialsList();
	}
}
