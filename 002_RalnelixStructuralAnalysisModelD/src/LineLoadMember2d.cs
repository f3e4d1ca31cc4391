/*
 * Holds a line load placed on a 2D member, which it identifies by Member2dId and Member2dName,
 * with an Edge value added to the usual placement data. It mirrors the single-member line load:
 * Extent, the PositionX1 to PositionX2 interval, Origin and CSDefinition describe the placement,
 * and System names the axis set. The constructor fills the placement fields with defaults.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LineLoadMember2d : LineLoadBase
    {
        private int member2dId;
        private PointLoadLineExtent extent;
        private double positionX1;
        private double positionX2;
        private CoordinateSystemType csDefinition;
        private PointLoadSystem system;
        private string member2dName;
        private MemberEnd origin;
        private double edge;

        public int Member2dId
        {
            get { return member2dId; }
            set { member2dId = value; }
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
        public PointLoadSystem System
        {
            get { return system; }
            set { system = value; }
        }
        public string Member2dName
        {
            get { return member2dName; }
            set { member2dName = value; }
        }
        public MemberEnd Origin
        {
            get { return origin; }
            set { origin = value; }
        }
        public double Edge
        {
            get { return edge; }
            set { edge = value; }
        }
        /// <summary>
        /// The defaults are the same as for the single-member load: Relative coordinates, End1,
        /// GCS, Full extent and an interval from 0 to 1. Edge keeps its field default of 0.
        /// </summary>
        public LineLoadMember2d()
        {
            
            csDefinition = CoordinateSystemType.Relative;
            origin = MemberEnd.End1;
            system = PointLoadSystem.GCS;
            extent = PointLoadLineExtent.Full;
            positionX2 = 1;
        }
    }
}
