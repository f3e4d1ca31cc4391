/*
 * Describes a point force applied at a point connection: magnitude, direction, load angle and the
 * connection it acts on. It inherits the load case, action type and coordinate system from
 * SenStructuralPointActionBase. The DependsOn list names the load case together with curve,
 * surface, opening, region and curve-edge types. Resembles links it to the analysis model's point
 * action on a point reference.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("F8371A21-F459-11D4-94D3-000000000000")]
	 [DependsOn(typeof(SenStructuralLoadCase), typeof(SenStructuralCurveMember), typeof(SenStructuralSurfaceMember),
		  typeof(SenStructuralSurfaceMemberOpening), typeof(SenStructuralSurfaceMemberRegion), typeof(SenStructuralCurveEdge))]
	 [Resembles(typeof(AnalysisDataModel.Loads.StructuralPointAction<AnalysisDataModel.StructuralReferences.Points.PointStructuralReferenceOnPoint>))]
	 public class SenStructuralPointActionOnNode : SenStructuralPointActionBase, IHasGeomReferenceOnStructuralPointConnection, ISenHasPointLoadDirectionVector
	 {
		  [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
		  public double Value { get; set; }
		  [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
		  public ActionDirection Direction { get; set; }
		  /// <summary>
		  /// Defaults to an empty string rather than null.
		  /// </summary>
		  [SenProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
		  public string LoadAngle { get; set; } = string.Empty;
		  /// <summary>
		  /// The point connection the force acts on, marked as a geometry reference.
		  /// </summary>
		  [SenGeomReference]
		  public SenStructuralPointConnection StructuralReference { get; set; }

		  /// <summary>
		  /// Both helpers are built with each instance, so neither starts as null.
		  /// </summary>
		  public LoadAngleExport LoadAngleExport { get; set; } = new LoadAngleExport();
		  public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
	 }
}
