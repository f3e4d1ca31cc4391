/*
 * Describes a point moment on a curve member, with the same placement properties and GUIDs as the
 * point force on a beam. It derives directly from SenBaseElement rather than from
 * SenStructuralPointActionBase, so it has no action Type property and declares LoadCase and
 * CoordinateSystem itself. Direction uses the moment direction enum instead of the force direction
 * enum. Resembles links it to the analysis model's point moment on a beam reference.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("6A363EA4-0BD3-42C0-973A-8C48B14C9FB9")]
	 [DependsOn(typeof(SenStructuralLoadCase), typeof(SenStructuralCurveMember))]
	 [Resembles(typeof(AnalysisDataModel.Loads.StructuralPointMoment<AnalysisDataModel.StructuralReferences.Points.PointStructuralReferenceOnBeam>))]
	 public class SenStructuralPointMomentOnBeam : SenBaseElement, IHasSenPointStructuralActionOnBeam, ISenStructuralLoadElement
	 {
		  [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
		  public double Value { get; set; }
		  [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
		  public MomentDirection Direction { get; set; }
		  /// <summary>
		  /// Declared here with the same attribute that SenStructuralPointActionBase uses, and
		  /// CoordinateSystem below reuses the base class's GUID.
		  /// </summary>
		  [SenReference]
		  public SenStructuralLoadCase LoadCase { get; set; }
		  [SenProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
		  public CoordinateSystem CoordinateSystem { get; set; }
		  [SenGeomReference]
		  public SenStructuralCurveMember ReferenceMember { get; set; }
		  [SenProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
		  public Origin Origin { get; set; }
		  /// <summary>
		  /// Like the other properties marked with an empty id, this one has no explicit GUID.
		  /// </summary>
		  [SenProperty("")]
		  public ExtentOfForceOnBeam Extent { get; set; }
		  [SenProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
		  public CoordinateDefinition CoordinateDefinition { get; set; }
		  [SenProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
		  public double Position { get; set; }
		  [SenProperty("EDA4B5AF-8A80-11d4-A414-000000000000")]
		  public int Repeat { get; set; }
		  [SenProperty("EDA4B5B0-8A80-11d4-A414-000000000000")]
		  public double DeltaX { get; set; }

	 }
}
