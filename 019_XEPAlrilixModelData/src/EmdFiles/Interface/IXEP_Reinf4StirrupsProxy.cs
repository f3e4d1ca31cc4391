/*
 * Declares a proxy that exposes stirrup position and stirrup shape elements, with a write-only
 * section ID.
 */
using XEP_AlrilixModelData.General.Interface;


namespace XEP_AlrilixModelData.EmdFiles.Interface
{
    public interface IXEP_Reinf4StirrupsProxy
    {
		IXEP_EmdElement Reinf4StirrupsPositions { get; }
		IXEP_EmdElement Reinf4StirrupsShapes { get; }
        int SectionID { set; }
    }
}
