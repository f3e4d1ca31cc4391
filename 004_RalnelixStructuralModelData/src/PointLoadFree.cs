/*
 * A point load given by coordinates and further numeric settings instead of a node or member; it
 * only holds data and checks no ranges.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class PointLoadFree : PointLoadBase
    {
        public LoadValidity Validity { get; set; }
        public PointLoadFreeSelect Select { get; set; }
        public double CoordX { get; set; }
        public double CoordY { get; set; }
        public double CoordZ { get; set; }
        public double CoordUx { get; set; }
        public double CoordUy { get; set; }
        public double CoordUZ { get; set; }
        public double From { get; set; }
        public double To { get; set; }
    }
}
