/*
 * Describes a thermal load on a surface member: a temperature variation kind, a value and top and
 * bottom offsets, linked to a load case, a member and an optional region. It derives from
 * SenBaseElement directly and declares its own LoadCase reference. Resembles links it to the
 * analysis model's thermal surface action.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("DE1557F2-839A-4816-899A-E8D6D84C1120")]
	 [DependsOn(typeof(SenStructuralSurfaceMember), typeof(SenStructuralLoadCase), typeof(SenStructuralSurfaceMemberRegion))]
	 [Resembles(typeof(AnalysisDataModel.Loads.StructuralSurfaceActionThermal))]
	 public class SenStructuralSurfaceActionThermal : SenBaseElement, ISenStructuralLoadElement
	 {
		  [SenProperty("49F80185-A4E5-11d4-A43A-000000000000")]
		  public TemperatureVariation Variation { get; set; }
		  /// <summary>
		  /// Shares the value GUID used by Value on the other action classes.
		  /// </summary>
		  [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
		  public double Value1 { get; set; }
		  [SenProperty("49F8018A-A4E5-11d4-A43A-000000000000")]
		  public double DeltaZTop { get; set; }
		  [SenProperty("49F8018C-A4E5-11d4-A43A-000000000000")]
		  public double DeltaZBottom { get; set; }

		  [SenReference]
		  public SenStructuralLoadCase LoadCase { get; set; }
		  [SenGeomReference]
		  public SenStructuralSurfaceMember Member2D { get; set; }
		  /// <summary>
		  /// Marked optional, unlike Member2D above, which is a required geometry reference.
		  /// </summary>
		  [SenGeomReferenceOptional]
		  public SenStructuralSurfaceMemberRegion Member2DRegion { get; set; }

		  /// <summary>
		  /// Carries no SenProperty attribute, the same as ParentId on SenStructuralSurfaceAction.
		  /// </summary>
		  public System.Guid? ParentId { get; set; }
	 }
}
