/*
 * Declares a tendon EMD directory that loads its files from a path, either one after another, in
 * parallel or only the setups. It can prepare data for one section ID and exposes each of its
 * files through a typed getter.
 */
using XEP_AlrilixModelData.EmdFiles.Interface;


namespace XEP_AlrilixModelData.EmdDirectory.Interface
{
	public interface IXEP_TendonEmdDirectory
	{
		void Load(string emdDirPath);
		void LoadParallel(string emdDirPath);
		void LoadSetups(string emdDirPath);

		/// <summary>
		/// IsApplicationPreStart is a settable flag kept alongside the files.
		/// </summary>
		void PrepareDirectory(int sectionID);

		bool IsApplicationPreStart { get; set; }

		IXEP_PlacesEmdFile PlaceFile { get; }
		IXEP_TendonGeomEmdFile TendonGeomFile { get; }
		IXEP_BeamMappingEmdFile BeamMappingFile { get; }
		IXEP_TendonStressesEmdFile TendonStressesFile { get; }
		IXEP_TendonLossesEmdFile TendonLossesFile { get; }
		IXEP_LoadEmdFile LoadFile { get; }
		IXEP_SetupEmdFile SetupFile { get; }
		IXEP_SetupNAEmdFile SetupNAFile { get; }
		IXEP_CheckSettingsEmdFile CheckSettingsFile { get; }
		IXEP_MaterialsEmdFile MaterialEmdFile { get; }
		IXEP_MemberInfoEmdFile MemberInfoFile { get; }
	}
}
