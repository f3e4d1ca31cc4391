/*
 * Describes a cross-section in the library: its numeric parameters, profile text, shape and form
 * codes, a link to its material, a composite definition and computed section properties. The
 * DependsOn attribute names SenStructuralMaterial, the type that Material points to.
 * GeneralCssDefinitionName forwards to the name stored on Definition rather than keeping its own
 * value. CreateDataCopy uses reflection to build a second cross-section under a new name and a new
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Libraries
{
	 [SenClass("2127A9B3-36BD-11D4-B337-00104BC3B531")]
	 [DependsOn(typeof(SenStructuralMaterial))]
	 public sealed class SenStructuralCrossSection : SenBaseElement
	 {
		  /// <summary>
		  /// Marked with an empty SenProperty id, like Profile, CrossSectionType and Shape below,
		  /// unlike the properties that carry a GUID.
		  /// </summary>
		  [SenProperty("")]
		  public IEnumerable<double> Parameters { get; set; } = new List<double>();

		  [SenProperty("")]
		  public string Profile { get; set; } = string.Empty;
		  [SenProperty("C81787D5-910F-459e-AA80-56BA4A15FAD5")]
		  public string DescriptionId { get; set; } = string.Empty;

		  /// <summary>
		  /// The reference id is the same GUID that SenStructuralMaterial carries in its SenClass
		  /// attribute.
		  /// </summary>
		  [SenReference("77705284-EEB9-11D4-B450-00104BC3B531")]
		  public SenStructuralMaterial Material { get; set; }

		  [SenProperty("")]
		  public CrossSectionType CrossSectionType { get; set; }
		  [SenProperty("")]
		  public ProfileLibraryId? Shape { get; set; }
		  [SenProperty("7ACE87D1-E095-11D4-AE45-000000000000")]
		  public FormCode? FormCode { get; set; }
		  public SenCompositeProfileDefinition Definition { get; set; }
		  public SenCrossSectionalProperties CrossSectionalProperties { get; set; }
		  public string StructuralName { get; set; }
		  /// <summary>
		  /// Has no storage of its own: reads return null while Definition is null, and writes are
		  /// dropped in that case.
		  /// </summary>
		  public string GeneralCssDefinitionName
		  {
			  get => Definition?.Name;
				set
				{
					if (Definition != null)
					{
						Definition.Name = value;
					}
				}
		  }

		  /// <summary>
		  /// Copies every public property except GeneralCssDefinitionName, Id, SenId and Name by
		  /// reading it from this instance and writing it to a new one. The copy is shallow:
		  /// Material, Definition, CrossSectionalProperties and the Parameters sequence are the
		  /// same objects in both instances, so changing one through the copy changes the original
		  /// too. GeneralCssDefinitionName is left out because it writes through to the shared
		  /// Definition. SenId keeps the default value of a new instance.
		  /// </summary>
		  public SenStructuralCrossSection CreateDataCopy(string name)
		  {
			  var propertyValues = GetType().GetProperties().Where(property => property.Name != nameof(GeneralCssDefinitionName)
				                                         && property.Name != nameof(Id) && property.Name != nameof(SenId) && property.Name != nameof(Name));
			  var cs = new SenStructuralCrossSection();
					foreach (var propertyValue in propertyValues)
					{
						propertyValue.SetValue(cs, propertyValue.GetValue(this));
					}

					// Gives the copy its own identity, so it does not share an Id with the source.
					cs.Id = Guid.NewGuid();
					// The name is passed through the code-contract check first, and the copy takes
					// the value that check returns.
					cs.Name = name.IsNotNullOrWhiteSpace(nameof(name));

					return cs;
		  }
	 }
}
