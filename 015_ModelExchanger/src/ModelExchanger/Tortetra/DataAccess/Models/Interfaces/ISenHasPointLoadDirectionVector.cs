using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
  public interface ISenHasPointLoadDirectionVector
  {
    /// <summary>
    /// Gets or sets the load angle.
    /// </summary>
    /// <value>The load angle.</value>
    string LoadAngle { get; set; }

    /// <summary>
    /// Export and import angle settings are kept as separate members.
    /// </summary>
    LoadAngleExport LoadAngleExport { get; set; }

    LoadAngleImport LoadAngleImport { get; set; }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>The value.</value>
    double Value { get; set; }

    /// <summary>
    /// Gets or sets the direction.
    /// </summary>
    /// <value>The direction.</value>
    ActionDirection Direction { get; set; }

  }
}
