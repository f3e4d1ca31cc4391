/*
 * Declares an internal proxy that exposes a bars reinforcement element and has a settable section
 * ID.
 */
using XEP_AlrilixModelData.General.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
	interface IXEP_Reinf4BarsProxy
	{
		IXEP_EmdElement Reinf4Bars { get; }
		int SectionID { get; set; }
	}
}
