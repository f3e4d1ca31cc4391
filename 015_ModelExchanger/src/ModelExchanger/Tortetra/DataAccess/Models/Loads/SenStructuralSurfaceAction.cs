/*
 * Describes a load on a surface member, with references to the member, an optional region and a
 * distribution object, plus a location and a magnitude. Each reference type, and the load case,
 * appears in the DependsOn list.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("BC16B3CA-F464-11D4-94D3-000000000000")]
	 [DependsOn(typeof(SenStructuralSurfaceMember), typeof(SenStructuralSurfaceMemberRegion),
		  typeof(SenStructuralSurfaceActionDistribution), typeof(SenStructuralLoadCase))]
	 [Resembles(typeof(AnalysisDataModel.Loads.StructuralSurfaceAction))]
	 public class SenStructuralSurfaceAction : SenStructuralActionBase
	 {
		  [SenGeomReference]
		  public SenStructuralSurfaceMember Member2DReference { get; set; }
		  [SenGeomReference]
		  public SenStructuralSurfaceMemberRegion Member2DRegionReference { get; set; }
		  [SenProperty("F68C16F1-8E6D-11d4-A419-000000000000")]
		  public Location Location { get; set; }
		  [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
		  public double Value { get; set; }
		  /// <summary>
		  /// Geometry reference to the distribution object, which the DependsOn list also names.
		  /// </summary>
		  [SenGeomReference]
		  public SenStructuralSurfaceActionDistribution Member2DDistributionReference { get; set; }

		  /// <summary>
		  /// Has no SenProperty attribute, so it carries a nullable parent id outside the mapped
		  /// properties.
		  /// </summary>
		  public System.Guid? ParentId { get; set; }
	 }
}
