namespace Ralnelix.Tek.Core.Converters
{
    #region References

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Ralnelix.Tek.Utilities;

    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;

    using Point = Tekla.Structures.Geometry3d.Point;

    #endregion

    /// <summary>
    /// The geometrics.
    /// </summary>
    public static class Geometrics
    {
        #region Public Methods and Operators

        /// <summary>
        /// The find distance.
        /// </summary>
        /// <param name="x1">
        /// The x 1.
        /// </param>
        /// <param name="y1">
        /// The y 1.
        /// </param>
        /// <param name="z1">
        /// The z 1.
        /// </param>
        /// <param name="x2">
        /// The x 2.
        /// </param>
        /// <param name="y2">
        /// The y 2.
        /// </param>
        /// <param name="z2">
        /// The z 2.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public static double FindDistance(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            // Plain Euclidean distance; (0,0,0) to (3,4,0) gives 5.
            return Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2) + Math.Pow(z1 - z2, 2));
        }

        /// <summary>
        /// The find point at distance.
        /// </summary>
        /// <param name="x1">
        /// The x 1.
        /// </param>
        /// <param name="y1">
        /// The y 1.
        /// </param>
        /// <param name="z1">
        /// The z 1.
        /// </param>
        /// <param name="x2">
        /// The x 2.
        /// </param>
        /// <param name="y2">
        /// The y 2.
        /// </param>
        /// <param name="z2">
        /// The z 2.
        /// </param>
        /// <param name="fraction">
        /// The fraction.
        /// </param>
        /// <returns>
        /// The <see cref="Tuple"/>.
        /// </returns>
        public static Tuple<double, double, double> FindPointAtDistance(
            double x1,
            double y1,
            double z1,
            double x2,
            double y2,
            double z2,
            double fraction)
        {
            // Linear interpolation by a fraction of the way, not a length: 0 gives the first
            // point, 1 the second, 0.5 the midpoint.
            return new Tuple<double, double, double>(
                (1 - fraction) * x1 + fraction * x2,
                (1 - fraction) * y1 + fraction * y2,
                (1 - fraction) * z1 + fraction * z2);
        }

        public static Point MidPoint(Point start, Point end)
        {
            return new Point((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
        }

        public static Point GetActualPoint(Part parentPart, Point pnt)
        {
            // Builds the part's local frame; the point is taken as local and returned in global
            // coordinates.
            var ts = new TransformationPlane(parentPart.GetCoordinateSystem());
            return ts.TransformationMatrixToGlobal.Transform(pnt);
        }

        public static Point GetProjectedPoint(Part parentPart, Point pnt)
        {
            // Converts the input from analysis to model lengths before projecting onto the part's
            // coordinate plane.
            return Projection.PointToPlane(
                  new Point(pnt.X.ToTeklaLength(), pnt.Y.ToTeklaLength(), pnt.Z.ToTeklaLength()),
                new GeometricPlane(parentPart.GetCoordinateSystem()));
        }

        public static Point GetUvPoint(Part parentPart, Point pnt)
        {
            var ts = new TransformationPlane(parentPart.GetCoordinateSystem());
            // Inverse of GetActualPoint, taking a global point into the part's local frame.
            return ts.TransformationMatrixToLocal.Transform(pnt);
        }

        public static List<Point> GetPointsOnCircle(Point center, double radius)
        {
            var points = new List<Point>();
            // 20 steps of 18 degrees cover the full 360 without repeating the start, in the XY
            // plane at center.Z.
            var step = 18;
            for (int i = 0; i < 20; i++)
            {
                var x = Math.Cos(step * (Math.PI / 180) * i);
                var y = Math.Sin(step * (Math.PI / 180) * i);
                points.Add(new Point(center.X + radius * x, center.Y + radius * y, center.Z));
            }

            return points;
        }

        public static void FindCircle(
            Point a,
            Point b,
            Point c,
            out Point center,
            out float radius)
        {
            // Let the points be (x1, y1), (x2, y2), (x3, y3).
            double x1 = (b.X + a.X) / 2;
            // The midpoints of AB and BC lie on the perpendicular bisectors whose intersection is
            // the circle's center.
            double y1 = (b.Y + a.Y) / 2;
            double dx1 = b.X - a.X;
            // The negated dy and the swapped components below give a direction perpendicular to
            // each chord.
            double dy1 = -(b.Y - a.Y);

            double x2 = (c.X + b.X) / 2;
            double y2 = (c.Y + b.Y) / 2;
            double dx2 = c.X - b.X;
            double dy2 = -(c.Y - b.Y);

            // Find the center of the circle.
            Point intersectionPoint = Intersect(
                new Line(new Point(x1, y1), new Point(x1 + dy1, y1 + dx1)), 
                new Line(new Point(x2, y2), new Point(x2 + dy2, y2 + dx2)));
            // A null or non-finite result means the bisectors had no intersection; center is null and radius 0.
            if (intersectionPoint == null
                || double.IsNaN(intersectionPoint.X) || double.IsInfinity(intersectionPoint.X)
                || double.IsNaN(intersectionPoint.Y) || double.IsInfinity(intersectionPoint.Y))
            {
                center = null;
                radius = 0;
                return;
            }

            center = intersectionPoint;

            // Calculate the radius.
            double dx = center.X - a.X;
            double dy = center.Y - a.Y;
            // Radius is measured in XY only and narrowed to float.
            radius = (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The is inside polygon.
        /// </summary>
        /// <param name="polygonPoints">
        /// The polygon points.
        /// </param>
        /// <param name="vPoint">
        /// The v point.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsInsidePolygon(this List<Point> polygonPoints, Point vPoint)
        {
            var inside = false;
            // Fewer than three points cannot enclose an area, so the answer is false.
            if (polygonPoints.Count < 3)
            {
                return false;
            }

            // Every vertex must share the test point's Z within the default tolerance; the polygon
            // is then treated in XY.
            if (polygonPoints.Any(x => !x.Z.IsEqualTo(vPoint.Z)))
            {
                return false;
            }

            // Starting from the last vertex closes the polygon, so the first edge runs from the
            // last vertex to the first.
            var oldPoint = new Point(
                polygonPoints[polygonPoints.Count - 1].X, polygonPoints[polygonPoints.Count - 1].Y, 0);
            foreach (var polygonPoint in polygonPoints)
            {
                var newPoint = new Point(polygonPoint.X, polygonPoint.Y, 0);
                Point p1;
                Point p2;
                // Orders the edge ends by X so the cross-product test below has a fixed
                // orientation.
                if (newPoint.X.IsGreaterThan(oldPoint.X))
                {
                    p1 = oldPoint;
                    p2 = newPoint;
                }
                else
                {
                    p1 = newPoint;
                    p2 = oldPoint;
                }

                // Ray-casting: the edge must straddle vPoint in X and vPoint must lie below it;
                // each such crossing flips the parity.
                if (newPoint.X.IsLessThan(vPoint.X, 0) == vPoint.X.IsLesserOrEqual(oldPoint.X, 0)
                    && ((vPoint.Y - p1.Y) * (p2.X - p1.X)).IsLessThan((p2.Y - p1.Y) * (vPoint.X - p1.X), 0))
                {
                    inside = !inside;
                }

                oldPoint = newPoint;
            }

            // Points exactly on an edge count as inside, which the parity test alone may miss.
            inside |= EdgeContainsPoint(polygonPoints, vPoint);

            return inside;
        }

        public static bool EdgeContainsPoint(List<Point> openingNodes, Point point)
        {
            // Checks consecutive pairs; the closing edge from last back to first is checked after
            // the loop.
            for (int i = 0; i < openingNodes.Count - 1; i++)
            {
                if (IsPointOnLine(openingNodes[i], openingNodes[i + 1], point))
                {
                    return true;
                }
            }

            return IsPointOnLine(openingNodes.LastOrDefault(), openingNodes.FirstOrDefault(), point);
        }

        public static bool IsOverlap(this Line line1, Line line2)
        {
            var line2End = new Point(
                line2.Origin.X + line2.Direction.X,
                line2.Origin.Y + line2.Direction.Y,
                line2.Origin.Z + line2.Direction.Z);
            return IsPointOnLine(line1, line2.Origin) && IsPointOnLine(line1, line2End);
        }

        public static bool IsPointOnLine(Point p1, Point p2, Point midPoint)
        {
            // Uses XY distance only, so Z plays no part in the on-line test.
            var line1Distance = PositionConverters.FindDistance(p1, p2, true);
            var distMid1 = PositionConverters.FindDistance(p1, midPoint, true);
            var distMid2 = PositionConverters.FindDistance(midPoint, p2, true);

            // Collinear and between the ends exactly when the two parts sum to the whole.
            return line1Distance.IsEqualTo(distMid1 + distMid2);
        }

        public static bool IsPointOnLine(Line line, Point point)
        {
            var lineEnd = new Point(
                line.Origin.X + line.Direction.X,
                line.Origin.Y + line.Direction.Y,
                line.Origin.Z + line.Direction.Z);
            double distAB = line.Origin.FindDistance(lineEnd);
            double distAC = line.Origin.FindDistance(point);
            double distCB = point.FindDistance(lineEnd);

            // Compared within the default tolerance, so rounding error alone does not give false.
            return distAB.IsEqualTo(distAC + distCB);
        }

        /// <summary>
        /// The intersect.
        /// </summary>
        /// <param name="line1">
        /// The line 1.
        /// </param>
        /// <param name="line2">
        /// The line 2.
        /// </param>
        /// <returns>
        /// The <see cref="Point"/>.
        /// </returns>
        public static Point Intersect(this Line line1, Line line2)
        {
            // With cross products, k = |(O2 - O1) x D2| / |D1 x D2| is the distance along D1 to
            // the crossing.
            Vector pointVecCrossLine2 = CrossProduct(new Vector(line2.Origin.X - line1.Origin.X, line2.Origin.Y - line1.Origin.Y, line2.Origin.Z - line1.Origin.Z), line2.Direction);
            Vector dirVecCrossLine2 = CrossProduct(line1.Direction, line2.Direction);
            // Parallel directions make the divisor zero, so k becomes infinite or NaN rather than
            // the method returning null.
            double k = Magnitude(pointVecCrossLine2) / Magnitude(dirVecCrossLine2);

            double angle = Angle(pointVecCrossLine2, dirVecCrossLine2);
            // Anti-parallel cross products mean the crossing lies behind line1's origin, so k is
            // negated.
            if (Math.Abs(angle - Math.PI) < 0.0001)
            {
                k = -1 * k;
            }

            return line1.Origin + (Point)(line1.Direction * k);
        }

        /// <summary>
        /// The magnitude.
        /// </summary>
        /// <param name="vector">
        /// The point.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public static double Magnitude(Vector vector)
        {
            return
                Math.Sqrt(
                    (vector.X * vector.X) + (vector.Y * vector.Y)
                    + (vector.Z * vector.Z));
        }

        /// <summary>
        /// The cross product.
        /// </summary>
        /// <param name="vector1">
        /// The vector 1.
        /// </param>
        /// <param name="vector2">
        /// The vector 2.
        /// </param>
        /// <returns>
        /// The <see cref="Vector"/>.
        /// </returns>
        public static Vector CrossProduct(Vector vector1, Vector vector2)
        {
            double x = (vector1.Y * vector2.Z) - (vector1.Z * vector2.Y);
            double y = (vector1.Z * vector2.X) - (vector1.X * vector2.Z);
            double z = (vector1.X * vector2.Y) - (vector1.Y * vector2.X);
            return new Vector(x, y, z);
        }

        public static double DotProduct(Vector vector, Vector vector2)
        {
            return (vector.X * vector2.X) + (vector.Y * vector2.Y) + (vector.Z * vector2.Z);
        }

        /// <summary>
        /// The angle.
        /// </summary>
        /// <param name="vector1">
        /// The vector 1.
        /// </param>
        /// <param name="vector2">
        /// The vector 2.
        /// </param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        public static double Angle(Vector vector1, Vector vector2)
        {
            // Rounding to 14 places keeps the cosine within [-1, 1] so Acos does not return NaN; a
            // zero vector yields 90 degrees.
            return Math.Acos(Math.Round(IsZeroVector(vector1) || IsZeroVector(vector2) ? 0 : DotProduct(vector1, vector2) / (Magnitude(vector1) * Magnitude(vector2)), 14));
        }

        /// <summary>
        /// The is zero vector.
        /// </summary>
        /// <param name="vector">
        /// The vector.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsZeroVector(Vector vector)
        {
            return Magnitude(vector) < double.Epsilon;
        }
        #endregion
    }
}
