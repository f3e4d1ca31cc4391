/*
 * Holds model-level metadata: descriptive text fields, creation and update times, the national
 * code, the coordinate systems and unit system, and sets of objects and groups marked as ignored.
 * Every property is a plain auto-property, so nothing here validates values or keeps fields
 * consistent with each other.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Information
{
	 [SenClass("CB23B6E9-630A-11D4-A3F1-000000000000")]
	 public class SenModelInformation : SenBaseElement
	 {
		  public string Description { get; set; }

		  public string Discipline { get; set; }
		  public string LevelOfDetail { get; set; }
		  public string Status { get; set; }
		  public string Owner { get; set; }
		  public string RevisionNumber { get; set; }
		  public string SourceType { get; set; }
		  public string SourceCompany { get; set; }
		  /// <summary>
		  /// Starts as a fixed application string rather than null, so a freshly built instance
		  /// already names a source application.
		  /// </summary>
		  public string SourceApplication { get; set; } = "Tortetra enginneer";

		  /// <summary>
		  /// Both timestamps take the UTC time at construction, so a new instance has Created and
		  /// LastUpdate set to the same moment until a caller changes one.
		  /// </summary>
		  public DateTime Created { get; set; } = DateTime.UtcNow;
		  public DateTime LastUpdate { get; set; } = DateTime.UtcNow;
		  public NationalCode NationalCode { get; set; }
		  public GlobalCoordinateSystem GlobalCoordinateSystem { get; set; }
		  public SystemOfUnits SystemOfUnits { get; set; }
		  public LocalCoordinateSystem? OriginalLocalCoordinateSystem { get; set; }
		  /// <summary>
		  /// Both sets start empty rather than null, so callers can add to them at once; a HashSet
		  /// keeps one entry for items that compare equal.
		  /// </summary>
		  public ISet<IgnoredObject> IgnoredObjects { get; set; } = new HashSet<IgnoredObject>();
		  public ISet<IgnoredGroups> IgnoredGroups { get; set; } = new HashSet<IgnoredGroups>();
	 }
}
