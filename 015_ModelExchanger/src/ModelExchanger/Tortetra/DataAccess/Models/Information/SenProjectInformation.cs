/*
 * Holds project-level metadata as plain strings plus creation and update timestamps, with no
 * validation or behaviour.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using System;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Information
{
	 [SenClass("48B7FE52-F274-429C-9A0D-1AD5A1D7C513")]
	 public class SenProjectInformation : SenBaseElement
	 {
		  public string Description { get; set; }
		  public string ProjectNumber { get; set; }
		  public string ProjectType { get; set; }
		  public string ProjectKind { get; set; }
		  public string BuildingType { get; set; }
		  public string Status { get; set; }
		  public string Location { get; set; }

		  /// <summary>
		  /// Both default to the UTC time at which the instance is built.
		  /// </summary>
		  public DateTime Created { get; set; } = DateTime.UtcNow;
		  public DateTime LastUpdate { get; set; } = DateTime.UtcNow;
	 }
}
