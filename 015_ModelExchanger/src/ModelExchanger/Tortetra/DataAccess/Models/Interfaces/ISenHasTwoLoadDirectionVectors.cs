using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  /// <summary>
  /// Default wrapper for import properties 
  /// LOAD_5, LOAD_7/8
  /// </summary>
  public interface ISenHasTwoLoadDirectionVectors
  {
    /// <summary>
    /// Gets or sets the load angle.
    /// </summary>
    /// <value>The load angle.</value>
    string LoadAngle { get; set; }

    /// <summary>
    /// The two export angles pair with Value1 and Value2 respectively.
    /// </summary>
    LoadAngleExport LoadAngleExport1st { get; set; }

    LoadAngleExport LoadAngleExport2nd { get; set; }

    LoadAngleImport LoadAngleImport { get; set; }

    /// <summary>
    /// Gets or sets the value1.
    /// </summary>
    /// <value>The value1.</value>
    double Value1 { get; set; }

    /// <summary>
    /// Gets or sets the value2.
    /// </summary>
    /// <value>The value2.</value>
    double Value2 { get; set; }

    /// <summary>
    /// Gets or sets the direction.
    /// </summary>
    /// <value>The direction.</value>
    ActionDirection Direction { get; set; }

  }
}
