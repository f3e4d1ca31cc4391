/*
 * Line load on a two-dimensional member, with the same extent, position and coordinate defaults as
 * the member line load, plus an Edge value.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class LineLoadMember2d : LineLoadBase
    {
        public int Member2dId { get; set; }
        public PointLoadLineExtent Extent { get; set; }
        public double PositionX1 { get; set; }
        public double PositionX2 { get; set; }
        public CoordinateSystemType CSDefinition { get; set; }
        public PointLoadSystem System { get; set; }
        public string Member2dName { get; set; }
        public MemberEnd Origin { get; set; }
        public double Edge { get; set; }

        /// <summary>
        /// Edge and PositionX1 are left at 0, so the default range runs from 0 to 1.0 with the Full
        /// extent.
        /// </summary>
        public LineLoadMember2d()
        {
            CSDefinition = CoordinateSystemType.Relative;
            Origin = MemberEnd.End1;
            System = PointLoadSystem.GCS;
            Extent = PointLoadLineExtent.Full;
            PositionX2 = 1.0;
        }
    }
}
