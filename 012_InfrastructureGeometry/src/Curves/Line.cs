/*
 * Maps a relative position onto an ordered list of at least two points by length. Each point's
 * position is its cumulative segment length divided by the total length. Locate finds the segment
 * that holds a position and the fraction within it, and both the point and the direction use that
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Geometry.Curves
{
    /// <summary>
    /// A straight line, or a polyline when it has more than two points. Relative positions are
    /// measured along its length.
    /// </summary>
    public class Line : Curve
    {
        public Line(params Point[] points)
            : base(points, 2)
        {
        }

        /// <summary>
        /// The length in metres.
        /// </summary>
        public double Length() => SegmentLengths().Sum();

        public override int GetSegmentCount() => Points.Count - 1;

        public override Point GetPointOnPosition(double relativePosition)
        {
            var (index, local) = Locate(relativePosition);
            return Points[index] + (Points[index + 1] - Points[index]) * local;
        }

        protected override Vector GetDirectionOnPosition(double relativePosition)
        {
            var (index, _) = Locate(relativePosition);
            return Points[index + 1] - Points[index];
        }

        protected override IReadOnlyList<double> GetApproximationPositions()
        {
            var lengths = SegmentLengths();
            var total = lengths.Sum();
            var positions = new List<double> { 0 };
            var sum = 0.0;
            for (var i = 0; i < lengths.Count; i++)
            {
                sum += lengths[i];
                // When all points coincide, the total is 0 and the positions are spread evenly
                // instead, for example 0, 0.5, 1 for three equal points.
                positions.Add(total > 0 ? sum / total : (double)(i + 1) / lengths.Count);
            }

            // Setting the last entry to exactly 1 keeps rounding in the sum from leaving it just
            // below 1.
            positions[positions.Count - 1] = 1;
            return positions;
        }

        /// <summary>
        /// The segment that holds the position, and the relative position within that segment.
        /// </summary>
        private (int, double) Locate(double relativePosition)
        {
            var positions = GetApproximationPositions();
            var position = Math.Max(0, Math.Min(1, relativePosition));
            // Stopping before the last segment lets any remaining position fall to the last
            // segment below. Example: points (0,0,0), (3,0,0), (3,4,0) give positions 0, 3/7, 1;
            // position 0.5 lands in segment 1 at (0.5 − 3/7)/(4/7) = 0.125, which is the point (3,
            // 0.5, 0).
            for (var i = 0; i < positions.Count - 2; i++)
            {
                if (position <= positions[i + 1])
                    return (i, Local(position, positions[i], positions[i + 1]));
            }

            var last = positions.Count - 2;
            return (last, Local(position, positions[last], positions[last + 1]));
        }

        /// <summary>
        /// A zero-length segment spans no positions, so it yields 0 instead of dividing by zero.
        /// </summary>
        private static double Local(double position, double start, double end) =>
            end > start ? (position - start) / (end - start) : 0;

        private List<double> SegmentLengths()
        {
            var lengths = new List<double>();
            for (var i = 1; i < Points.Count; i++)
                lengths.Add(~(Points[i] - Points[i - 1]));
            return lengths;
        }
    }
}
