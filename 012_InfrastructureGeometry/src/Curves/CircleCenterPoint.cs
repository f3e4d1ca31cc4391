using System;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// A full circle given by its centre, the point where it begins and the normal of its plane;
    /// it runs counterclockwise around the normal.
    /// </summary>
    public class CircleCenterPoint : CircularBase
    {
        public CircleCenterPoint(Point center, Point begin, Vector normal)
            : base(PointsOnCircle(center, begin, normal))
        {
            CenterAngle = 2 * Math.PI;
        }

        public override Point End => Begin;

        private static Point[] PointsOnCircle(Point center, Point begin, Vector normal)
        {
            var radius = begin - center;
            return new[]
            {
                begin,
                center + radius.Rotate(normal, UnitsNet.Angle.FromDegrees(90)),
                center + radius.Rotate(normal, UnitsNet.Angle.FromDegrees(180))
            };
        }
    }
}
