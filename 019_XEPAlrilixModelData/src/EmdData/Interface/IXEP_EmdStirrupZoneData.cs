namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// A shear zone with its stirrups (see XEP_EmdStirrupZoneData4Stirrups).
    /// </summary>
    public interface IXEP_EmdStirrupZoneData
    {
    }
}
