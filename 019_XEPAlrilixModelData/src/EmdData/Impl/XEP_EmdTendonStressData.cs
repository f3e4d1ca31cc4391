/*
 * Holds one load case's tendon stress values (final stress, SAT, LED and a validity flag), filled
 * from an element. Checking the element structure and writing an element both throw
 * NotSupportedException.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Tendon stress of one load case, read-only like the losses record.
    /// </summary>
    class XEP_EmdTendonStressData : IXEP_EmdTendonStressData
    {
        public XEP_EmdTendonStressData()
        {
            // Here -1 marks both IDs as not yet set. CreateFromEmdElement overwrites LcID with the
            // element's ID attribute, but SectionID stays -1 unless it is set through its setter.
            SectionID = -1;
            LcID = -1;
        }

        public int SectionID { get; set; }
        public int LcID { get; set; }
        public double FinalStress { get; set; }
        public double SAT { get; set; }
        public double LED { get; set; }
        public bool IsValid { get; set; }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            FinalStress = elem.GetAttribute(XEP_EmdNames.c_keyFinalStress).GetDoubleValue();
            SAT = elem.GetAttribute(XEP_EmdNames.c_keySAT).GetDoubleValue();
            LED = elem.GetAttribute(XEP_EmdNames.c_keyLED).GetDoubleValue();
            IsValid = elem.GetAttribute(XEP_EmdNames.c_keyIsValid).GetBoolValue();
            LcID = elem.GetAttribute(XEP_EmdNames.c_keyID).GetIntValue();
        }
    }
}
