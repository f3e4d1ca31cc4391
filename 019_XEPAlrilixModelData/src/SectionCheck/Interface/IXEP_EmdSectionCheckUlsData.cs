/*
 * Four ULS check entries (capacity response, capacity diagram, shear and torsion, detailing
 * provision), each named exactly like its XEP_EmdNames key.
 */
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Interface
{
  public interface IXEP_EmdSectionCheckUlsData : IXEP_EmdElemConvertor
  {
    IXEP_OneCheckElementData CheckCapacityResponse { get; set; }
    IXEP_OneCheckElementData CheckCapacityDiagram { get; set; }
    IXEP_OneCheckElementData CheckShearAndTorsion { get; set; }
    IXEP_OneCheckElementData CheckDetailingProvision { get; set; }
  }


}
