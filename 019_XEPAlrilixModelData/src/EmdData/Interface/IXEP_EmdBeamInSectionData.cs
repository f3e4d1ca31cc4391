namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Links a checked section to its beam in the analysis model.
    /// </summary>
    public interface IXEP_EmdBeamInSectionData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Reference na prvek ALRILIX
        /// </summary>
        string BeamID { get; set; }

        int BeamSectionID { get; set; }
    }
}
