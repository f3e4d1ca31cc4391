/*
 * Declares input preparation for one reinforcement section. Prepare takes a section ID, four EMD
 * files and a file-modification flag. The getters expose the section's ID, base material, member
 * length, section count, position, type, surrounding-type check and modification flag.
 */
using XEP_AlrilixModelData.EmdData;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	// ReinfSectionPrepInput - ReinforcementSectionPreparationInput
	public interface IXEP_ReinfSectionPrepInput
	{
		void Prepare(int sectionID, IXEP_CrossSectionEmdFile crossSectionFile, IXEP_MaterialsEmdFile matFile, IXEP_PlacesEmdFile placeFile, IXEP_1DMemberInfoEmdFile memberInfo1DFile, bool enableFileModifications);

		int GetSectionID();
		string GetBaseMaterial();
		double GetMemberLength();

		int GetSectionCount();
		double GetSectionPos();
		eSectionType GetSectionType();
		bool IsCssTypeSameOnSurrounding();

		bool IsFileModifEnabled();
	}
}
