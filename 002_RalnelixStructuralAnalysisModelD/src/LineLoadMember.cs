/*
 * Holds a line load placed on one member, which it identifies by both MemberName and MemberId.
 * Extent, the PositionX1 to PositionX2 interval, the Origin end and CSDefinition together say
 * where along the member the load acts, and System names the axis set it uses. The constructor
 * sets every placement field to a default, so a new instance can be used without setting them
 * first.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LineLoadMember : LineLoadBase
    {
        private string memberName;
        private int memberId;
        private PointLoadLineExtent extent;
        private double positionX1;
        private double positionX2;
        private CoordinateSystemType csDefinition;
        private MemberEnd origin;
        private PointLoadSystem system;

        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }
        public int MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }
        public PointLoadLineExtent Extent
        {
            get { return extent; }
            set { extent = value; }
        }
        public double PositionX1
        {
            get { return positionX1; }
            set { positionX1 = value; }
        }
        public double PositionX2
        {
            get { return positionX2; }
            set { positionX2 = value; }
        }
        public CoordinateSystemType CSDefinition
        {
            get { return csDefinition; }
            set { csDefinition = value; }
        }
        public MemberEnd Origin
        {
            get { return origin; }
            set { origin = value; }
        }
        public PointLoadSystem System
        {
            get { return system; }
            set { system = value; }
        }
        /// <summary>
        /// LoadAngle and InputtedLoad are kept as raw strings, and nothing in this class parses or
        /// checks them.
        /// </summary>
        public string LoadAngle { get; set; }
        public string InputtedLoad { get; set; }

        public bool IsFullLength()
        {
            return false;
        }

        /// <summary>
        /// The defaults are Relative coordinates, End1 as origin, GCS axes and Full extent.
        /// PositionX1 keeps its field default of 0, so a new load's interval runs from 0 to 1.
        /// </summary>
        public LineLoadMember()
        {           
            csDefinition = CoordinateSystemType.Relative;
            origin = MemberEnd.End1;
            system = PointLoadSystem.GCS;
            extent = PointLoadLineExtent.Full;
            positionX2 = 1;
        }
    }
}
