using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Plain settings holder with one int per check type; no range is enforced here.
    /// </summary>
    class XEP_EmdCheckSettingsData : IXEP_EmdCheckSettingsData
    {
        public int CapacityNM { get; set; }
        public int ShearAndTorsionVT { get; set; }
        public int InteractionNMVT { get; set; }
        public int StressLimitationConReinf { get; set; }
        public int StressLimitationPrestress { get; set; }
        public int CrackWidth { get; set; }
        public int DetailingProvision { get; set; }
    }
}
