/*
 * Line load placed freely between two nodes instead of on a named member. The constructor sets
 * Auto selection, ZeroZ validity and the GCS system.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class LineLoadFree : LineLoadBase
    {
        public PointLoadFreeSelect Select { get; set; }
        public LoadValidity Validity { get; set; }
        public Node Start { get; set; }
        public Node End { get; set; }
        public PointLoadSystem System { get; set; }
        public double From { get; set; }
        public double To { get; set; }

        public LineLoadFree()
        {
            Select = PointLoadFreeSelect.Auto;
            Validity = LoadValidity.ZeroZ;
            // Start and End are created here, so a new load never has null end nodes and callers
            // can assign their coordinates directly.
            Start = new Node();
            End = new Node();
            System = PointLoadSystem.GCS;
        }
    }
}
