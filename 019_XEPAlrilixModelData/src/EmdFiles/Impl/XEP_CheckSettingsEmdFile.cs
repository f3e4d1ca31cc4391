using XEP_AlrilixModelData.EmdData.Impl;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdFiles.Impl
{
    internal class XEP_CheckSettingsEmdFile : XEP_BaseEmdFile, IXEP_CheckSettingsEmdFile
    {
        public XEP_CheckSettingsEmdFile()
            : base("CheckSettings")
        {
        }


        /// <summary>
        /// Reads the seven check switches found under "Checks". Each value is held in an attribute
        /// named "NoNameAttribut".
        /// </summary>
        public IXEP_EmdCheckSettingsData GetCheckSettingsData()
        {
            var checksElem = GetElement(DocumentRoot, "Checks");

            // GetElementNull may return null for a missing element, and the attribute is then read
            // without a check.
            var elem = GetElementNull(checksElem, "CapacityNM");
            int capacityNM = elem.GetAttribute("NoNameAttribut").GetIntValue();

            elem = GetElementNull(checksElem, "ShearAndTorsionVT");
            int ShearAndTorsionVT = elem.GetAttribute("NoNameAttribut").GetIntValue();

            elem = GetElementNull(checksElem, "InteractionNMVT");
            int InteractionNMVT = elem.GetAttribute("NoNameAttribut").GetIntValue();

            elem = GetElementNull(checksElem, "StressLimitationConReinf");
            int StressLimitationConReinf = elem.GetAttribute("NoNameAttribut").GetIntValue();

            elem = GetElementNull(checksElem, "StressLimitationPrestress");
            int StressLimitationPrestress = elem.GetAttribute("NoNameAttribut").GetIntValue();

            elem = GetElementNull(checksElem, "CrackWidth");
            int CrackWidth = elem.GetAttribute("NoNameAttribut").GetIntValue();

            elem = GetElementNull(checksElem, "DetailingProvision");
            int DetailingProvision = elem.GetAttribute("NoNameAttribut").GetIntValue();

            IXEP_EmdCheckSettingsData data = new XEP_EmdCheckSettingsData()
            {
                CapacityNM = capacityNM,
                ShearAndTorsionVT = ShearAndTorsionVT,
                InteractionNMVT = InteractionNMVT,
                StressLimitationConReinf = StressLimitationConReinf,
                StressLimitationPrestress = StressLimitationPrestress,
                CrackWidth = CrackWidth,
                DetailingProvision = DetailingProvision
            };
            return data;
        }
    }
}
