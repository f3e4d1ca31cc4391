using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Tekla.Structures.Geometry3d;

namespace Ralnelix.Tek.Core.Utilities
{
    /// <summary>
    /// Finds the section edge that a layer of longitudinal bars lies along.
    /// </summary>
    public static class EdgeIndexHelper
    {
        /// <summary>
        /// The edge of the bars' layer, from the bars' positions across the section (X across,
        /// Y up, both from the member's axis): a row (Y varies least) is the bottom edge (0) below
        /// the axis or the top edge (1) above it; a column is the left edge (2) left of the axis
        /// or the right edge (3) right of it.
        /// </summary>
        public static int GetBeamEdgeDetails(Member member, List<PointArr> pointArrays, ShearLayer[] shearLayers)
        {
            if (pointArrays == null || !pointArrays.Any())
            {
                return 0;
            }

            var xs = pointArrays.Select(p => p.XBeg).ToList();
            var ys = pointArrays.Select(p => p.YBeg).ToList();
            var isRow = ys.Max() - ys.Min() <= xs.Max() - xs.Min();
            if (isRow)
            {
                return ys.Average() < 0 ? 0 : 1;
            }

            return xs.Average() < 0 ? 2 : 3;
        }

        /// <summary>
        /// The box (lowest corner, highest corner) around the segment from start to end, widened
        /// by half of size on every side.
        /// </summary>
        public static KeyValuePair<Point, Point> GetBoundingBox(Point start, Point end, double size)
        {
            var half = size / 2;
            var min = new Point(Math.Min(start.X, end.X) - half, Math.Min(start.Y, end.Y) - half, Math.Min(start.Z, end.Z) - half);
            var max = new Point(Math.Max(start.X, end.X) + half, Math.Max(start.Y, end.Y) + half, Math.Max(start.Z, end.Z) + half);
            return new KeyValuePair<Point, Point>(min, max);
        }
    }
}
