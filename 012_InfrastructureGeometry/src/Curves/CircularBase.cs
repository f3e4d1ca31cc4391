using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// A circular arc through its first, second and last points, running from the first point
    /// over the second to the last.
    /// </summary>
    public class CircularBase : Curve
    {
        private const double SegmentAngle = 2 * Math.PI / 16;

        private readonly Vector axisX;
        private readonly Vector axisY;

        public CircularBase(IEnumerable<Point> points)
            : base(points, 3)
        {
            var first = Points.First();
            var second = Points.ElementAt(1);
            var last = Points.Last();

            var normal = (first - last) * (second - last);
            if ((normal | normal) < 1e-18)
                throw new ArgumentException("The points of a circle must not lie on one line.", nameof(points));

            var circle = Circle3D.FromPoints((Point3D)first.GetUnderlyingObject(), (Point3D)second.GetUnderlyingObject(), (Point3D)last.GetUnderlyingObject());
            Center = new Point(circle.CenterPoint.X, circle.CenterPoint.Y, circle.CenterPoint.Z);
            Radius = circle.Radius;

            // The plane's axes: X towards the first point, Y a quarter turn further (about the
            // circle's axis, first → second → last) in the direction of the second point.
            this.axisX = (first - Center).UnitVector;
            this.axisY = ((Vector)circle.Axis.ToVector3D() * this.axisX).UnitVector;
            CenterAngle = AngleOf(last);
        }

        public Point Center { get; }

        /// <summary>
        /// The radius in metres.
        /// </summary>
        public double Radius { get; }

        /// <summary>
        /// The angle in radians that the curve spans around its centre.
        /// </summary>
        public double CenterAngle { get; protected set; }

        public override int GetSegmentCount() => Math.Max(1, (int)Math.Ceiling(CenterAngle / SegmentAngle - 1e-9));

        public override Point GetPointOnPosition(double relativePosition)
        {
            var angle = relativePosition * CenterAngle;
            return Center + (this.axisX * Math.Cos(angle) + this.axisY * Math.Sin(angle)) * Radius;
        }

        protected override Vector GetDirectionOnPosition(double relativePosition)
        {
            var angle = relativePosition * CenterAngle;
            return this.axisY * Math.Cos(angle) - this.axisX * Math.Sin(angle);
        }

        private double AngleOf(Point point)
        {
            var offset = point - Center;
            var angle = Math.Atan2(offset | this.axisY, offset | this.axisX);
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
    }
}
