/*
 * Three SLS check entries (stress limitation, crack width, deflection), named exactly like the
 * matching XEP_EmdNames keys.
 */
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Interface
{
  public interface IXEP_EmdSectionCheckSlsData : IXEP_EmdElemConvertor
  {
    IXEP_OneCheckElementData CheckStressLimitation { get; set; }
    IXEP_OneCheckElementData CheckCrackWidth { get; set; }
    IXEP_OneCheckElementData CheckDeflection { get; set; }
  }

}
