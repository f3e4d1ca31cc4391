using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Interface
{
  /// <summary>
  /// Extra user data block, identified by its name.
  /// </summary>
  public interface IXEP_EmdAddData : IXEP_EmdElemConvertor
  {
    /// <summary>
    /// Name of some user defined additional data
    /// </summary>
    string AddDataName { get; set; }
  }
}
