/*
 * Models a full circle from its defining points through CircularBase, fixing the center angle at
 * one full turn and making End equal Begin. Requests for the whole circle return a new circle, and
 * IsPointOn checks both the circle's plane and its radius.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// Represents a full circle by its defining points; its end is always the same as its begin.
    /// </summary>
    public class Circle3Points : CircularBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Circle3Points" /> class.
        /// </summary>
        /// <param name="points">The points.</param>
        public Circle3Points(IEnumerable<Point> points)
            : base(points)
        {
            CenterAngle = 2 * Math.PI;
        }

        /// <inheritdoc />
        public override Point End => Begin;

        /// <inheritdoc />
        protected override Curve DetermineRelativePart(double @from, double to)
        {
            CheckRelativeParameters(@from, to);
            var isCounterClockWise = to > @from;
            var minimumRelative = isCounterClockWise ? to : from;
            var maximumRelative = isCounterClockWise ? from : to;
            // Either parameter order covers the whole circle: (0, 1) gives maximumRelative 0 and
            // minimumRelative 1, and (1, 0) gives the same pair.
            if (Math.Abs(maximumRelative) < 0.00001 && Math.Abs(minimumRelative-1.0) < 0.00001)
            {
                return new Circle3Points(Points);
            }

            // Any other range is handled by CircularBase.
            return base.DetermineRelativePart(from, to);
        }

        /// <inheritdoc />
        public override bool IsPointOn(Point point)
        {
            var line = new Line(point, Center);
            // The plane passes through the first, second and last defining points.
            var plane = Plane.FromPoints((Point3D)this.Points.First().GetUnderlyingObject(), (Point3D)this.Points.ElementAt(1).GetUnderlyingObject(), (Point3D)this.Points.Last().GetUnderlyingObject());
            var distance = plane.SignedDistanceTo((Point3D)point.GetUnderlyingObject());
            // A point off the plane by at least Precision is rejected before its distance to
            // Center is compared with Radius.
            if (Math.Abs(distance) < Precision)
            {
                var lineLength = line.Length();
                var radiusDifference = Math.Abs(lineLength - Radius);
                return radiusDifference < Precision;
            }

            return false;
        }
    }
}
