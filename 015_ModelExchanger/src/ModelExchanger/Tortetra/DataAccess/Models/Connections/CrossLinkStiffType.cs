/*
 * SenRelConnectsRigidCross defaults each axis to eCrossLinkRigid; eCrossLinkNonLinear makes its
 * export check fail.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
  public enum CrossLinkStiffType
  {
    eCrossLinkFree,
    eCrossLinkRigid,
    eCrossLinkFlexible,
    eCrossLinkNonLinear
  }
}
