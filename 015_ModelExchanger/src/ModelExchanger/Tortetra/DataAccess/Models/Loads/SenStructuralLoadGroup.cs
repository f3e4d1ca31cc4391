/*
 * Describes a load group by its group type, relation and load kind, each mapped through a
 * SenProperty GUID. Load cases point to a group through their LoadGroup property.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 [SenClass("F9D4AA72-49D5-11D4-A3CF-000000000000")]
	 public class SenStructuralLoadGroup : SenBaseElement, ISenStructuralLoadElement
	 {
		  [SenProperty("49F9F892-83EC-11d4-B37D-000000000000")]
		  public LoadGroupType LoadGroupType { get; set; }

		  [SenProperty("49F9F891-83EC-11d4-B37D-000000000000")]
		  public Relation Relation { get; set; }

		  [SenProperty("49F9F896-83EC-11d4-B37D-000000000000")]
		  public Load Load { get; set; }

	 }
}
