/*
 * Reads the check settings document that the base class handles under the name "CheckSettings" and
 * turns it into one settings object. GetCheckSettingsData finds the Checks element under the
 * document root. It reads an integer from the NoNameAttribut attribute of each of seven optional
 * child elements and copies the seven values into a new XEP_EmdCheckSettingsData. Nothing is
 * stored between calls, so each call builds a fresh object from the current DocumentRoot.
 */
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
        /// Only the children are looked up with GetElementNull; the Checks parent comes from
        /// GetElement and is passed on without a null test. For example, a Checks element holding
        /// only CapacityNM with value 1 gives CapacityNM = 1 and 0 for the other six.
        /// </summary>
        public IXEP_EmdCheckSettingsData GetCheckSettingsData()
        {
            var checksElem = GetElement(DocumentRoot, "Checks");

            // GetElementNull may return null for a missing element, and the switch then keeps
            // the default value of int.
            var elem = GetElementNull(checksElem, "CapacityNM");
            int capacityNM = elem != null ? elem.GetAttribute("NoNameAttribut").GetIntValue() : default(int);

            elem = GetElementNull(checksElem, "ShearAndTorsionVT");
            int ShearAndTorsionVT = elem != null ? elem.GetAttribute("NoNameAttribut").GetIntValue() : default(int);

            elem = GetElementNull(checksElem, "InteractionNMVT");
            int InteractionNMVT = elem != null ? elem.GetAttribute("NoNameAttribut").GetIntValue() : default(int);

            elem = GetElementNull(checksElem, "StressLimitationConReinf");
            int StressLimitationConReinf = elem != null ? elem.GetAttribute("NoNameAttribut").GetIntValue() : default(int);

            elem = GetElementNull(checksElem, "StressLimitationPrestress");
            int StressLimitationPrestress = elem != null ? elem.GetAttribute("NoNameAttribut").GetIntValue() : default(int);

            elem = GetElementNull(checksElem, "CrackWidth");
            int CrackWidth = elem != null ? elem.GetAttribute("NoNameAttribut").GetIntValue() : default(int);

            elem = GetElementNull(checksElem, "DetailingProvision");
            int DetailingProvision = elem != null ? elem.GetAttribute("NoNameAttribut").GetIntValue() : default(int);

            // Each local maps to the property of the same name, and the seven reads are
            // independent, so their order does not matter.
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
