namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Selects which checks run. Each member is an int, 0 to skip the check and 1 to run it; no
    /// other values are given a meaning.
    /// </summary>
    public interface IXEP_EmdCheckSettingsData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Provádní posouzení kombinací N-M: 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int CapacityNM { get; set; }

        /// <summary>
        /// Provádní posouzení kombinací V-T: 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int ShearAndTorsionVT { get; set; }

        /// <summary>
        /// Provádní posouzení interakce N-M-V-T: 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int InteractionNMVT { get; set; }

        /// <summary>
        /// Provádní posouzení kombinací Omezení napìtí pøi zdatelné výztuže: 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int StressLimitationConReinf { get; set; }

        /// <summary>
        /// Provádní posouzení kombinací Omezení napìtí pøi pøedpìtí: 0 nekontrolovat 1 kontrolovat
        /// </summary>        
        int StressLimitationPrestress { get; set; }
        
        /// <summary>
        /// Provádní posouzení kombinací Omezení šíøky trhlin: 0 nekontrolovat 1 kontrolovat
        /// </summary>
        int CrackWidth { get; set; }
        
        /// <summary>
        /// Provádní posouzení kombinací Konstruèní pravidla: 0 nekontrolovat 1 kontrolovat
        /// </summary>
        int DetailingProvision { get; set; }
    }
}
