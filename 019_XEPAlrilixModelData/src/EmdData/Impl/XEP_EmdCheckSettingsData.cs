/*
 * Holds seven integer check settings as plain properties. The element-structure check, the load
 * from an element and the element output required by the interface all throw
 * NotSupportedException, so these values can only be set and read directly.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdCheckSettingsData : IXEP_EmdCheckSettingsData
    {
        /// <summary>
        /// Each setting is a plain int that starts at 0; this class enforces no range or meaning
        /// for any of them.
        /// </summary>
        public int CapacityNM { get; set; }
        public int ShearAndTorsionVT { get; set; }
        public int InteractionNMVT { get; set; }
        public int StressLimitationConReinf { get; set; }
        public int StressLimitationPrestress { get; set; }
        public int CrackWidth { get; set; }
        public int DetailingProvision { get; set; }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }
    }
}
