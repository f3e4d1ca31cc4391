/*
 * Three tags: WholeMember, EachPoint and RafterPurlin; WholeMember is the zero default.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
  public enum CadBeamEccTypeTag
  {
    WholeMember,
    EachPoint,
    RafterPurlin
  }
}
