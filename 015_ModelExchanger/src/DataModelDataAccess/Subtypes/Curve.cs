using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelDataAccess.Subtypes
{
    /// <summary>
    /// Curve whose nodes are structural point connections. The constructor with arguments enforces
    /// at least two nodes and a defined shape.
    /// </summary>
    public class Curve : SenCurveBase<SenStructuralPointConnection>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Curve"/> class.
        /// </summary>
        public Curve()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Curve"/> class.
        /// </summary>
        /// <param name="shape">The <see cref="CurveGeometricalShape" />.</param>
        /// <param name="nodes">The nodes, to define the path with</param>
        public Curve(CurveGeometricalShape shape, IEnumerable<SenStructuralPointConnection> nodes) : base(shape, nodes) { }

        #endregion Constructors
    }
}
