/*
 * Provides the load-case link, action type and coordinate system shared by the point force on a
 * beam, the point force on a node and the point moment on a node.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
	 public abstract class SenStructuralPointActionBase : SenBaseElement, ISenStructuralLoadElement
	 {
		  /// <summary>
		  /// Unlike most references in these models, this one is marked without an explicit id.
		  /// </summary>
		  [SenReference]
		  public SenStructuralLoadCase LoadCase { get; set; }

		  [SenProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
		  public ActionLoadType Type { get; set; }
		  [SenProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
		  public CoordinateSystem CoordinateSystem { get; set; }
	 }
}
