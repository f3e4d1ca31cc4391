/*
 * Holds a two-dimensional member's geometry settings (closed curve, node, edge type), and the
 * constructor fills in defaults.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class Member2dGeometry : ProjectObjectBase
    {
        public bool ClosedCurve { get; set; }
        public Node Node { get; set; }
        public Member2dEdgeType Edge { get; set; }

        #region Methods

        /// <summary>
        /// Sets defaults: a closed curve, a new Node rather than null, and Line edges.
        /// </summary>
        private void initialize()
        {
            this.ClosedCurve = true;
            this.Node = new Node();
            this.Edge = Member2dEdgeType.Line;
        }

        #endregion

        #region Constructor

        public Member2dGeometry()
        {
            initialize();
        }

        #endregion
    }
}
