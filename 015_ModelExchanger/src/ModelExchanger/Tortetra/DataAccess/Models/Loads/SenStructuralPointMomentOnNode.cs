/*
 * Describes a point moment at a point connection. It inherits the load case, action type and
 * coordinate system from SenStructuralPointActionBase and adds the connection, a moment direction
 * and a magnitude. Resembles links it to the analysis model's point moment on a point reference.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("80A77F82-F6A0-11D4-94D7-000000000000")]
	 [DependsOn(typeof(SenStructuralLoadCase), typeof(SenStructuralCurveMember), typeof(SenStructuralSurfaceMember),
		  typeof(SenStructuralSurfaceMemberOpening), typeof(SenStructuralSurfaceMemberRegion))]
	 [Resembles(typeof(AnalysisDataModel.Loads.StructuralPointMoment<AnalysisDataModel.StructuralReferences.Points.PointStructuralReferenceOnPoint>))]
	 public class SenStructuralPointMomentOnNode : SenStructuralPointActionBase, IHasGeomReferenceOnStructuralPointConnection
	 {
		  [SenGeomReference]
		  public SenStructuralPointConnection StructuralReference { get; set; }
		  /// <summary>
		  /// Reuses the direction GUID of the point forces but stores a moment direction.
		  /// </summary>
		  [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
		  public MomentDirection Direction { get; set; }
		  [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
		  public double Value { get; set; }
	 }
}
