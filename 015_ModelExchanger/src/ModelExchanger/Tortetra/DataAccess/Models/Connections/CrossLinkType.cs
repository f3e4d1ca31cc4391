/*
 * Kind held in SenRelConnectsRigidCross.Type; an unset Type reads as eCrossLinkFixed.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
  public enum CrossLinkType
  {
    eCrossLinkFixed,
    eCrossLinkHinged,
    eCrossLinkNonLinear_Coupler
  }
}
