/*
 * Immutable 3D point stored as a MathNet Point3D in meters and exposed through UnitsNet Length
 * coordinates. The operators delegate to Point3D arithmetic: adding or subtracting a Vector gives
 * a Point, and subtracting two Points gives the Vector from the second to the first. Equality
 * allows a 1e-5 tolerance, so == and Equals both treat nearby points as the same.
 */
using CSInfrastructure.CodeContracts;
using MathNet.Spatial.Euclidean;
using System;
using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class Point : IEquatable<Point>
    {
        private readonly Point3D _point3D;

        /// <summary>
        /// Plain doubles are read as meters.
        /// </summary>
        public Point(double x, double y, double z)
            : this(Length.FromMeters(x), Length.FromMeters(y), Length.FromMeters(z))
        {
        }

        public Point(Length x, Length y, Length z)
        {
            _point3D = new Point3D(x.Meters, y.Meters, z.Meters);
        }

        /// <summary>
        /// The private constructors wrap MathNet results from the operators and from the Vector
        /// conversion without going back through Length.
        /// </summary>
        private Point(Point3D point)
        {
            _point3D = point;
        }

        private Point(Vector3D vector)
        {
            _point3D = vector.ToPoint3D();
        }

        public Length X => Length.FromMeters(_point3D.X);
        public Length Y => Length.FromMeters(_point3D.Y);
        public Length Z => Length.FromMeters(_point3D.Z);

        /// <summary>
        /// Gives the other geometry types the Point3D for MathNet calls; callers cast the returned
        /// object to Point3D.
        /// </summary>
        internal object GetUnderlyingObject() => _point3D;

        public static Point operator +(Point point, Vector translationVector)
        {
            Guard.IsNotNull(point, nameof(point));
            Guard.IsNotNull(translationVector, nameof(translationVector));

            var pointRaw = (Point3D)point.GetUnderlyingObject();
            var vectorRaw = (Vector3D)translationVector.GetUnderlyingObject();

            var resultRaw = pointRaw + vectorRaw;
            return new Point(resultRaw);
        }

        public static Point operator -(Point point, Vector translationVector)
        {
            Guard.IsNotNull(point, nameof(point));
            Guard.IsNotNull(translationVector, nameof(translationVector));

            var pointRaw = (Point3D)point.GetUnderlyingObject();
            var vectorRaw = (Vector3D)translationVector.GetUnderlyingObject();

            var resultRaw = pointRaw - vectorRaw;
            return new Point(resultRaw);
        }

        /// <summary>
        /// Example: (3,2,0) minus (1,1,0) gives the vector (2,1,0).
        /// </summary>
        public static Vector operator -(Point first, Point second)
        {
            Guard.IsNotNull(first, nameof(first));
            Guard.IsNotNull(second, nameof(second));

            var firstPoint = (Point3D)first.GetUnderlyingObject();
            var secondPoint = (Point3D)second.GetUnderlyingObject();
            var differenceVector = firstPoint - secondPoint;

            return new Vector(Length.FromMeters(differenceVector.X), Length.FromMeters(differenceVector.Y), Length.FromMeters(differenceVector.Z));
        }

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise the tolerant Equals decides.
        /// </summary>
        public static bool operator ==(Point first, Point second)
        {
            if (first is null)
            {
                return second is null;
            }

            return first.Equals(second);
        }

        public static bool operator !=(Point first, Point second)
        {
            if (first is null)
            {
                return !(second is null);
            }

            return !first.Equals(second);
        }

        /// <summary>
        /// Treats the vector's components as the point's coordinates.
        /// </summary>
        public static explicit operator Point(Vector vector)
        {
            Guard.IsNotNull(vector, nameof(vector));

            return new Point((Vector3D)vector.GetUnderlyingObject());
        }

        /// <summary>
        /// Delegates to the tolerant Point3D comparison of MathNet with 1e-5; a null other is never
        /// equal.
        /// </summary>
        public bool Equals(Point other)
        {
            if (other is null)
            {
                return false;
            }

            var otherPoint3D = (Point3D)other.GetUnderlyingObject();

            return _point3D.Equals(otherPoint3D, 1e-5);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((Point)obj);
        }

        public override int GetHashCode()
        {
            // Equality uses a tolerance and is not transitive, so no coordinate-based hash can stay
            // consistent with it; all points share one hash code.
            return 0;
        }

        /// <summary>
        /// Uses the formatting of each Length, so unit abbreviations appear in the text.
        /// </summary>
        public override string ToString()
        {
            return $"({X}, {Y}, {Z})";
        }
    }
}
