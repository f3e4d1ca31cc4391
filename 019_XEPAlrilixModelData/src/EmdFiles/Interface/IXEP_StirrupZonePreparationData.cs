/*
 * Declares stirrup zone preparation that sets or updates a zone input, with optional shape
 * insertion before and after. It prepares zones from a stirrup position element, section position
 * and type, base material, zone bounds and a modification flag, and exposes the zone being worked
 * on.
 */
using XEP_AlrilixModelData.EmdData;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_StirrupZonePreparationData
	{
		void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO, bool insertShapeInAfterAndBefore);
		void UpdateZoneIO(IXEP_StirrupZoneIO zoneIO);
		IXEP_EmdStirrupZoneData Zone4Work { get; }

		void PrepareZones(IXEP_EmdElement reinf4StirrupsPosition, 
						  double sectionPos, 
						  eSectionType sectionType, 
						  string baseMat, 
						  double zoneBeg, 
						  double zoneEnd, 
						  bool enableFileModification);
	}
}
