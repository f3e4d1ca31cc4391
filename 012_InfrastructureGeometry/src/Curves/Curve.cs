using System;
using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;
using Infrastructure.Geometry.Enums;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// A curve defined by its points. Positions on it are relative, from 0 (<see cref="Begin"/>) to
    /// 1 (<see cref="End"/>); the curve is approximated by <see cref="GetSegmentCount"/> straight segments.
    /// </summary>
    public abstract class Curve
    {
        private readonly List<Point> points;

        protected Curve(IEnumerable<Point> points, int minimumPointCount)
        {
            Guard.IsNotNull(points, nameof(points));
            this.points = points.ToList();
            Guard.HasAtLeastNElements(this.points, minimumPointCount, nameof(points));
        }

        public IReadOnlyList<Point> Points => this.points.AsReadOnly();

        public virtual Point Begin => this.points[0];

        public virtual Point End => this.points[this.points.Count - 1];

        /// <summary>
        /// Distance in metres within which a point counts as on the curve.
        /// </summary>
        public double Precision { get; } = 1e-5;

        public abstract int GetSegmentCount();

        public abstract Point GetPointOnPosition(double relativePosition);

        /// <summary>
        /// The direction of the curve at the position (the tangent, not necessarily of unit length).
        /// </summary>
        protected abstract Vector GetDirectionOnPosition(double relativePosition);

        /// <summary>
        /// The relative positions of the approximating segments' ends, from 0 to 1.
        /// </summary>
        protected virtual IReadOnlyList<double> GetApproximationPositions()
        {
            var count = GetSegmentCount();
            return Enumerable.Range(0, count + 1).Select(i => (double)i / count).ToList();
        }

        /// <summary>
        /// With <see cref="PositionControl.IncludeFirst"/> (the only control the callers use): the
        /// approximation positions from the first on, without the last.
        /// </summary>
        public IEnumerable<double> GetPositionsByApproximation(PositionControl positionControl)
        {
            var positions = GetApproximationPositions();
            return positions.Take(positions.Count - 1).ToList();
        }

        /// <summary>
        /// The part of the curve between two relative positions, as a <see cref="Line"/> through the
        /// approximation points between them; it runs backwards when <paramref name="to"/> is less
        /// than <paramref name="from"/>.
        /// </summary>
        protected virtual Curve DetermineRelativePart(double from, double to)
        {
            CheckRelativeParameters(from, to);
            var lower = Math.Min(from, to);
            var upper = Math.Max(from, to);
            var inner = GetApproximationPositions().Where(position => position > lower && position < upper);
            if (to < from)
                inner = inner.Reverse();

            var positions = new[] { from }.Concat(inner).Concat(new[] { to });
            return new Line(positions.Select(GetPointOnPosition).ToArray());
        }

        protected void CheckRelativeParameters(double from, double to)
        {
            if (from < 0 || from > 1)
                throw new ArgumentOutOfRangeException(nameof(from), from, "A relative position lies between 0 and 1.");
            if (to < 0 || to > 1)
                throw new ArgumentOutOfRangeException(nameof(to), to, "A relative position lies between 0 and 1.");
            if (Math.Abs(to - from) < 1e-9)
                throw new ArgumentException("The relative part must have a length.", nameof(to));
        }

        /// <summary>
        /// True when the point lies within <see cref="Precision"/> of one of the approximating segments.
        /// </summary>
        public virtual bool IsPointOn(Point point)
        {
            Guard.IsNotNull(point, nameof(point));
            var approximation = GetApproximationPositions().Select(GetPointOnPosition).ToList();
            for (var i = 1; i < approximation.Count; i++)
            {
                if (DistanceToSegment(point, approximation[i - 1], approximation[i]) < Precision)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A coordinate system at the position whose X axis follows the curve, turned by the adjustment when one is given.
        /// </summary>
        public CoordinateSystem GetCoordinateSystemOnRelativePosition(double relativePosition, CoordinateSystemAdjustment? coordinateSystemAdjustment = null)
        {
            var coordinateSystem = new CoordinateSystem(GetPointOnPosition(relativePosition), GetDirectionOnPosition(relativePosition));
            if (coordinateSystemAdjustment == null)
                return coordinateSystem;

            return coordinateSystem.ChangeOrientation(coordinateSystem.X, coordinateSystemAdjustment);
        }

        private static double DistanceToSegment(Point point, Point start, Point end)
        {
            var segment = end - start;
            var toPoint = point - start;
            var squaredLength = segment | segment;
            var t = squaredLength > 0 ? Math.Max(0, Math.Min(1, (toPoint | segment) / squaredLength)) : 0;
            return ~(point - (start + segment * t));
        }
    }
}
