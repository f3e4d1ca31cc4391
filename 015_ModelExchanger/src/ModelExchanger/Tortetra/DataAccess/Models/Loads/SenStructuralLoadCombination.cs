/*
 * Describes a load combination: a category, an optional standard and type, and a list of
 * combination entries built over load cases. It declares a dependency on SenStructuralLoadCase
 * because its entries refer to load cases.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DataModelDataAccess.Attributes;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("c0fbf7e1-4a71-11d4-ab86-00c06c452330")]
	 [DependsOn(typeof(SenStructuralLoadCase))]
	 public class SenStructuralLoadCombination : SenBaseElement, ISenStructuralLoadElement
	 {
		  public string Description { get; set; }
		  public LoadCaseCombinationCategory Category { get; set; }
		  public LoadCaseCombinationStandard? NationalStandard { get; set; }
		  public LoadCaseCombinationType? Type { get; set; }

		  /// <summary>
		  /// Starts as an empty list, so a new combination holds no entries rather than null.
		  /// </summary>
		  public IEnumerable<StructuralLoadCombinationDataBase<SenStructuralLoadCase>> Combinations { get; set; } = new List<StructuralLoadCombinationDataBase<SenStructuralLoadCase>>();
	 }
}
