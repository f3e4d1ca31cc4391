/*
 * Describes a structural material as a type code plus numeric physical constants, each tied to a
 * SenProperty GUID. Cross-sections reference it through their Material property.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Libraries
{
	 [SenClass("77705284-EEB9-11D4-B450-00104BC3B531")]
	 public class SenStructuralMaterial : SenBaseElement
	 {
		  [SenProperty("")]
		  public MaterialType Type { get; set; }
		  [SenProperty("FD667020-AB1A-11D4-A0DA-0001029E5330")]
		  public double UnitMass { get; set; }
		  [SenProperty("C7421D31-AF0C-11D4-BAE2-006008A4560F")]
		  public double EModulus { get; set; }
		  [SenProperty("EFE9E250-A71F-4CE9-8981-372A1AD5A321")]
		  public double GModulus { get; set; }
		  [SenProperty("C7421D32-AF0C-11D4-BAE2-006008A4560F")]
		  public double PoissonCoefficient { get; set; }
		  [SenProperty("0BE3B3D1-86F1-11D4-B3AC-00104BC3B531")]
		  public double ThermalExpansion { get; set; }

		  /// <summary>
		  /// These two strings carry no SenProperty attribute, unlike the material type and the
		  /// physical constants above.
		  /// </summary>
		  public string DesignProperties { get; set; }
		  public string StructuralName { get; set; }
	 }
}
