/*
 * Describes a load case: a description, action type, load type and duration, each mapped by a
 * SenProperty GUID. It points to one load group, which is why the class declares a dependency on
 * SenStructuralLoadGroup. Point, moment and surface actions refer back to a load case through
 * their LoadCase property.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DataModelDataAccess.Attributes;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("0908D21F-481F-11D4-AB84-00C06C452330")]
	 [DependsOn(typeof(SenStructuralLoadGroup))]
	 public class SenStructuralLoadCase : SenBaseElement, ISenStructuralLoadElement
	 {
		  [SenProperty("11D48DC8-E0F4-11d4-A482-00C06C542707")]
		  public string Description { get; set; }
		  [SenProperty("11D48DC0-E0F4-11d4-A482-00C06C542707")]
		  public ActionType ActionType { get; set; }
		  /// <summary>
		  /// Reference to the owning group, stored as an object rather than an id.
		  /// </summary>
		  [SenReference("AA694EDC-83EA-11d4-B37D-000000000000")]
		  public SenStructuralLoadGroup LoadGroup { get; set; }
		  [SenProperty("11D48DC1-E0F4-11d4-A482-00C06C542707")]
		  public LoadCaseType LoadType { get; set; }
		  [SenProperty("AA694ED6-83EA-11d4-B37D-000000000000")]
		  public Duration Duration { get; set; }
	 }
}
