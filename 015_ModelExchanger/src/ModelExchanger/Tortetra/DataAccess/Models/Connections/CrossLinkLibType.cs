/*
 * SenRelConnectsRigidCross treats eCrossLinkFiLibrary as invalid for export and reports it as
 * fixed.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
  public enum CrossLinkLibType
  {
    eCrossLinkFiStandard,
    eCrossLinkFiLibrary
  }
}
