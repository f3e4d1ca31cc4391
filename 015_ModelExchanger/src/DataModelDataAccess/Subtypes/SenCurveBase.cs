using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Shared.Models.Interfaces;

namespace DataModelDataAccess.Subtypes {
/// <summary>
/// The <see cref="SenCurveBase{TType}"/>.
/// Curve definition
/// </summary>
/// <typeparam name="TType">The type of nodes, which needs to be a point</typeparam>
public class SenCurveBase<TType> where TType : ISenPoint
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SenCurveBase{TType}"/> class.
    /// </summary>
    public SenCurveBase() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="SenCurveBase{TType}"/> class.
    /// </summary>
    /// <param name="shape">The <see cref="CurveGeometricalShape" />.</param>
    /// <param name="nodes">The <see cref="IEnumerable{TType}"/>.</param>
    public SenCurveBase(CurveGeometricalShape shape, IEnumerable<TType> nodes)
    {
        // Throws for an enum value that is not defined in CurveGeometricalShape.
        GeometricalShape = Guard.IsDefined(shape, nameof(shape));
        Nodes = nodes;
    }
    #endregion Constructors

    #region Properties

    /// <summary>
    /// gets or sets the <see cref="GeometricalShape"/>
    /// </summary>
    public CurveGeometricalShape GeometricalShape { get; set; }

    /// <summary>
    /// gets the first node out of the nodes
    /// </summary>
    public TType NodeStart { get; set; }

    /// <summary>
    /// gets the last node out of the nodes
    /// </summary>
    public TType NodeEnd { get; set; }

    private IEnumerable<TType> _nodes;

    /// <summary>
    /// gets or sets the <see cref="Nodes"/>
    /// </summary>
    public IEnumerable<TType> Nodes
    {
        get => _nodes;
        set
        {
            // Materializes the sequence once, so a lazy enumerable is not enumerated again, and
            // First and Last read the same snapshot. A null value throws here, before the guard on
            // the next lines runs.
            IEnumerable<TType> nodesArray = value as TType[] ?? value.ToArray();
            // At least two nodes are required. With exactly two, NodeStart and NodeEnd are
            // different entries.
            Guard.HasAtLeastNElements(nodesArray, 2, nameof(Nodes));
            _nodes = Guard.IsNotNull(nodesArray, nameof(Nodes));
            NodeStart = nodesArray.First();
            NodeEnd = nodesArray.Last();
        }
    }
    #endregion Properties
}
}
