/*
 * A point load attached to a member, with a position, coordinate system definition, origin end and
 * repeat value; it only holds data.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class PointLoadLine : PointLoadBase
    {
        public Member Member { get; set; }
        public Member Extent { get; set; }
        public double PositionX { get; set; }
        public CoordinateSystemType CSDefinition { get; set; }
        public MemberEnd Origin { get; set; }
        public double Repeat { get; set; }
    }
}
