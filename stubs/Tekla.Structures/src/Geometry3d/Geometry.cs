// Stand-in for the CAD host's Open API: Tekla.Structures.Geometry3d Projection, Intersection, Parallel.
using System;

namespace Tekla.Structures.Geometry3d
{
    public static class Projection
    {
        public static Point PointToPlane(Point point, GeometricPlane plane)
        {
            var n = plane.GetNormal();
            var distance = Vector.Dot(new Vector(point - plane.Origin), n);
            return point - n * distance;
        }
    }

    public static class Intersection
    {
        private const double Tolerance = 1e-9;

        /// <summary>The point where the segment meets the plane, or null when it does not (or lies in it).</summary>
        public static Point LineSegmentToPlane(LineSegment segment, GeometricPlane plane)
        {
            var n = plane.GetNormal();
            var d = segment.GetDirectionVector();
            var denominator = Vector.Dot(d, n);
            if (Math.Abs(denominator) < Tolerance)
            {
                return null;
            }

            var t = Vector.Dot(new Vector(plane.Origin - segment.Point1), n) / denominator;
            if (t < -Tolerance || t > 1 + Tolerance)
            {
                return null;
            }

            return segment.Point1 + d * t;
        }
    }

    public static class Parallel
    {
        private const double AngularTolerance = 1e-9;

        /// <summary>True when the line direction lies in the plane (perpendicular to its normal).</summary>
        public static bool LineToPlane(Line line, GeometricPlane plane)
        {
            return Math.Abs(Vector.Dot(line.Direction.GetNormal(), plane.GetNormal())) < AngularTolerance;
        }

        public static bool LineToLine(Line line1, Line line2)
        {
            return Vector.Cross(line1.Direction.GetNormal(), line2.Direction.GetNormal()).GetLength() < AngularTolerance;
        }
    }
}
