using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelDataAccess.Subtypes {
/// <summary>
/// Curve defined by plain coordinates in meters. Like every SenCurveBase, it needs at least two
/// nodes when built with its constructor.
/// </summary>
public class SenCoordinateCurve : SenCurveBase<SenCoordinate>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SenCoordinateCurve"/> class.
    /// </summary>
    public SenCoordinateCurve()
    {
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="SenCoordinateCurve"/> class.
    /// </summary>
    /// <param name="shape">The <see cref="CurveGeometricalShape" />.</param>
    /// <param name="nodes">The nodes, to define the path with</param>
    public SenCoordinateCurve(CurveGeometricalShape shape, IEnumerable<SenCoordinate> nodes) : base(shape, nodes)
    {
    }

    #endregion Constructors
}
}
