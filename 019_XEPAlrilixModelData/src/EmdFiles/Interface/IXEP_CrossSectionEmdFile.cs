namespace XEP_AlrilixModelData.EmdFiles.Interface
{
    /// <summary>
    /// The cross-section file; no class of this part reads it.
    /// </summary>
    public interface IXEP_CrossSectionEmdFile : IXEP_BaseEmdFile
    {
    }
}
