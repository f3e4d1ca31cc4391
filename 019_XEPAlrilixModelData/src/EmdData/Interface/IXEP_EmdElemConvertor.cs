/*
 * In the stirrup zone code, CheckElemStructure is called on a child element before
 * CreateFromEmdElement reads it; CreateEmdElement builds an element the other way.
 */
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    public interface IXEP_EmdElemConvertor
    {
        IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName);

        void CreateFromEmdElement(IXEP_EmdElement elem);

        IXEP_EmdElement CreateEmdElement();
    }
}
