/*
 * A point load applied at a node. The parameterless constructor leaves Node null, and InputtedLoad
 * is a separate text property.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class PointLoadPoint : PointLoadBase
    {
        public Node Node { get; set; }
        public PointLoadFreeSelect Select { get; set; }

        public PointLoadPoint()
        {
            Node = null;
        }

        public PointLoadPoint(Node nde)
        {
            Node = nde;
        }
        #region #LoadConverter#
        public string InputtedLoad { get; set; }
        #endregion
    }
}
