// Stand-in for the CAD host's Open API: Tekla.Structures.Geometry3d.Point and Vector (3-D point and vector arithmetic).
using System;
using System.Globalization;

namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public Point()
        {
        }

        public Point(double x, double y)
            : this(x, y, 0.0)
        {
        }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point(Point point)
            : this(point.X, point.Y, point.Z)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public static Point operator +(Point a, Point b) => new Point(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Point operator -(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.000}, {1:0.000}, {2:0.000})", X, Y, Z);
        }
    }

    public class Vector : Point
    {
        public Vector()
        {
        }

        public Vector(double x, double y, double z)
            : base(x, y, z)
        {
        }

        public Vector(Point point)
            : base(point)
        {
        }

        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>Unit vector in the same direction; a zero vector stays zero.</summary>
        public Vector GetNormal()
        {
            var length = GetLength();
            return length > 0 ? new Vector(X / length, Y / length, Z / length) : new Vector(0, 0, 0);
        }

        public static double Dot(Vector a, Vector b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        internal static Vector Cross(Vector a, Vector b) =>
            new Vector(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static Vector operator *(Vector v, double m) => new Vector(v.X * m, v.Y * m, v.Z * m);

    }
}
