using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelDataAccess.Interfaces
{
  /// <summary>
  /// Line position along a member, given by start and end points under a coordinate definition.
  /// </summary>
  public interface IHasSenCoordinateDefinition
  {
    /// <summary>
    /// Gets or sets the coordinate definition.
    /// </summary>
    /// <value>The coordinate definition.</value>
    // schema name: EA65D438-CF18-4EE5-A22A-807808252425
    CoordinateDefinition CoordinateDefinition { get; set; }

    /// <summary>
    /// Gets or sets the start point.
    /// </summary>
    /// <value>The start point.</value>
    double StartPoint { get; set; }
    /// <summary>
    /// Gets or sets the end point.
    /// </summary>
    /// <value>The end point.</value>
    double EndPoint { get; set; }
  }
}
