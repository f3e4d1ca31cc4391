/*
 * Describes a point force placed on a curve member: magnitude, direction, load angle, the
 * referenced member and placement settings (origin, extent, coordinate definition, position,
 * repeat count and spacing). It inherits the load case, action type and coordinate system from
 * SenStructuralPointActionBase. Its DependsOn list names the load case and curve member types that
 * it references. The Resembles attribute ties it to the analysis model's point action on a beam
 * reference.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("BC16B3C2-F464-11D4-94D3-000000000000")]
	 [DependsOn(typeof(SenStructuralLoadCase), typeof(SenStructuralCurveMember))]
	 [Resembles(typeof(AnalysisDataModel.Loads.StructuralPointAction<AnalysisDataModel.StructuralReferences.Points.PointStructuralReferenceOnBeam>))]
	 public class SenStructuralPointActionOnBeam : SenStructuralPointActionBase, IHasSenPointStructuralActionOnBeam, ISenHasPointLoadDirectionVector
	 {
		  [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
		  public double Value { get; set; }
		  [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
		  public ActionDirection Direction { get; set; }
		  /// <summary>
		  /// Starts as an empty string, not null.
		  /// </summary>
		  [SenProperty("49F8017F-A4E5-11d4-A43A-000000000000")]
		  public string LoadAngle { get; set; } = string.Empty;
		  /// <summary>
		  /// The curve member that carries the force, marked as a geometry reference.
		  /// </summary>
		  [SenGeomReference]
		  public SenStructuralCurveMember ReferenceMember { get; set; }
		  [SenProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
		  public Origin Origin { get; set; }
		  [SenProperty("")]
		  public ExtentOfForceOnBeam Extent { get; set; }
		  [SenProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
		  public CoordinateDefinition CoordinateDefinition { get; set; }
		  /// <summary>
		  /// Position, Repeat and DeltaX are mapped through their own SenProperty GUIDs, which the
		  /// point moment on a beam reuses for the same properties.
		  /// </summary>
		  [SenProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
		  public double Position { get; set; }
		  [SenProperty("EDA4B5AF-8A80-11d4-A414-000000000000")]
		  public int Repeat { get; set; }
		  [SenProperty("EDA4B5B0-8A80-11d4-A414-000000000000")]
		  public double DeltaX { get; set; }
		  /// <summary>
		  /// Both load-angle helpers are created with each instance, so neither is null on a new
		  /// object.
		  /// </summary>
		  public LoadAngleExport LoadAngleExport { get; set; } = new LoadAngleExport();
		  public LoadAngleImport LoadAngleImport { get; set; } = new LoadAngleImport();
	 }
}
