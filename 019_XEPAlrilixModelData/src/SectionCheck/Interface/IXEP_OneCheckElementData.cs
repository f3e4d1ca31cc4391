/*
 * One check entry, whose only own member is an integer IsActive value.
 */
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Interface
{
  public interface IXEP_OneCheckElementData : IXEP_EmdElemConvertor
  {
    int IsActive { get; set; }
  }

}
