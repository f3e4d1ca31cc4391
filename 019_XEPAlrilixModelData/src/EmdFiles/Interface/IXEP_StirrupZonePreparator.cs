/*
 * Declares a stirrup zone preparator that holds a zone input through a setter and getter. It
 * prepares zones from stirrup position and shape elements, section position and type, base
 * material, zone begin and end, and a file-modification flag.
 */
using XEP_AlrilixModelData.EmdData;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	public interface IXEP_StirrupZonePreparator
	{
		void SetStirrupZoneIO(IXEP_StirrupZoneIO zoneIO);
		IXEP_StirrupZoneIO GetStirrupZoneIO();

		void PrepareZones(IXEP_EmdElement reinf4StirrupsPosition,
		                  IXEP_EmdElement reinf4StirrupsShape,
		                  double sectionPos,
		                  eSectionType sectionType,
		                  string baseMat,
		                  double zoneBeg,
		                  double zoneEnd,
		                  bool enableFileModification);
	}
}
