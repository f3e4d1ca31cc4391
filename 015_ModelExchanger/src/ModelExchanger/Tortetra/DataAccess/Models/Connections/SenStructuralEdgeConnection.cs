using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
  /// <summary>
  /// Class SenStructuralEdgeConnection.
  /// </summary>
  // schema name: F3C0A836-539A-4BE2-B0D0-8E17500BE5C7
  [SenClass("24449635-FE8C-46B5-8C97-9E0CA33F0E70")]
  [DependsOn(typeof(SenStructuralSurfaceMemberRegion), typeof(SenStructuralSurfaceMemberOpening))]
  public sealed class SenStructuralEdgeConnection : SenStructuralLineConnectionBase
           , IHasSenCoordinateDefinition
           , IHasSenEdgeIndex
           , IHasSenRotation
           , IHasSenTranslation
  {


    /// <summary>
    /// Gets or sets the member2 d.
    /// </summary>
    /// <value>The member2 d.</value>
    // schema name: 19DC5B24-0DBE-4980-B8F4-EDE1FD13A01C
    [SenGeomReference]
    public SenStructuralSurfaceMember Member2D { get; set; }

    /// <summary>
    /// Gets or sets the member2 d opening.
    /// </summary>
    /// <value>The member2 d opening.</value>
    [SenGeomReferenceOptional]
    public SenStructuralSurfaceMemberOpening Member2DOpening { get; set; }

    /// <summary>
    /// Gets or sets the member2 d region.
    /// </summary>
    /// <value>The member2 d region.</value>
    [SenGeomReferenceOptional]
    public SenStructuralSurfaceMemberRegion Member2DRegion { get; set; }

    /// <summary>
    /// Gets or sets the edge.
    /// </summary>
    /// <value>The edge.</value>
    // schema name: 85F8CE07-AF66-4b70-8861-2B6DFD899DAE
    [SenProperty("85F8CE07-AF66-4b70-8861-2B6DFD899DAE")]
    public int Edge { get; set; }

    /// <summary>
    /// Nullable, so an edge connection with no parent keeps null.
    /// </summary>
    public Guid? ParentId { get; set; }
  }
}
