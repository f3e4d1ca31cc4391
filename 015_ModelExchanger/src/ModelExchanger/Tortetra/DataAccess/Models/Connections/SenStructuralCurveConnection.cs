using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
  // schema name: 4129CF4D-CBAE-46A8-8CD0-38AB10ECB26E
  /// <summary>
  /// Class SenStructuralCurveConnection.
  /// </summary>
  [SenClass("61FC64DE-5B75-4074-BF61-DA1AAA0A194C")]
  [DependsOn(typeof(SenStructuralCurveMember), typeof(SenStructuralCurveMemberRib))]
  public class SenStructuralCurveConnection : SenStructuralLineConnectionBase
           , IHasSenCoordinateDefinition
           , IHasSenRotation
           , IHasSenTranslation
  {
    /// <summary>
    /// Gets or sets the member.
    /// </summary>
    /// <value>The member.</value>
    // schema name: 50608954-32D2-4ED1-BFF3-6CDF928C1579
    [SenGeomReference]
    public SenStructuralCurveMember Member { get; set; }

    /// <summary>
    /// Gets or sets the member rib.
    /// </summary>
    /// <value>The member rib.</value>
    // schema name: AF6DC5C3-51CF-434B-B025-3C19DEB04583
    [SenGeomReferenceOptional]
    public SenStructuralCurveMemberRib MemberRib { get; set; }

    /// <summary>
    /// Nullable, so a connection with no parent keeps null rather than an empty Guid.
    /// </summary>
    public Guid? ParentId { get; set; }
  }
}
