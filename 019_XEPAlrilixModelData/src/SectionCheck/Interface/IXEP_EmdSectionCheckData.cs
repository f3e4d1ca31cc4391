/*
 * Splits a section's check data into one ULS part and one SLS part, both settable.
 */
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Interface
{
  public interface IXEP_EmdSectionCheckData : IXEP_EmdElemConvertor
  {
    IXEP_EmdSectionCheckUlsData Uls { get; set; }
    IXEP_EmdSectionCheckSlsData Sls { get; set; }
  }

}
