/*
 * Line load on a one-dimensional member, found by both name and id, with its extent given by two
 * positions measured from a chosen member end.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class LineLoadMember : LineLoadBase
    {
        public string MemberName { get; set; }
        public int MemberId { get; set; }
        public PointLoadLineExtent Extent { get; set; }
        public double PositionX1 { get; set; }
        public double PositionX2 { get; set; }
        public CoordinateSystemType CSDefinition { get; set; }
        public MemberEnd Origin { get; set; }
        public PointLoadSystem System { get; set; }
        public string LoadAngle { get; set; }
        public string InputtedLoad { get; set; }

        /// <summary>
        /// Returns false for every instance, whatever Extent, PositionX1 or PositionX2 hold.
        /// </summary>
        public bool IsFullLength()
        {
            return false;
        }

        public LineLoadMember()
        {
            CSDefinition = CoordinateSystemType.Relative;
            Origin = MemberEnd.End1;
            System = PointLoadSystem.GCS;
            Extent = PointLoadLineExtent.Full;
            // PositionX1 stays 0, so a new load runs from 0 to 1.0 with the Relative definition,
            // the End1 origin and the Full extent.
            PositionX2 = 1.0;
        }
    }
}
