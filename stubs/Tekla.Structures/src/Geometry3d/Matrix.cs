// Stand-in for the CAD host's Open API: Tekla.Structures.Geometry3d Matrix and MatrixFactory (affine transformations).
using System;

namespace Tekla.Structures.Geometry3d
{
    /// <summary>
    /// An affine transformation: a 3x3 linear part and a translation. p' = L·p + T.
    /// A * B is the composition that applies B first, then A.
    /// </summary>
    public class Matrix
    {
        private readonly double[,] _linear = new double[3, 3];
        private readonly double[] _translation = new double[3];

        public Matrix()
        {
            _linear[0, 0] = _linear[1, 1] = _linear[2, 2] = 1.0;
        }

        public Point Transform(Point point)
        {
            var p = new[] { point.X, point.Y, point.Z };
            var r = new double[3];
            for (var i = 0; i < 3; i++)
            {
                r[i] = _translation[i];
                for (var j = 0; j < 3; j++)
                {
                    r[i] += _linear[i, j] * p[j];
                }
            }

            return new Point(r[0], r[1], r[2]);
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            var m = new Matrix();
            for (var i = 0; i < 3; i++)
            {
                m._translation[i] = a._translation[i];
                for (var j = 0; j < 3; j++)
                {
                    var sum = 0.0;
                    for (var k = 0; k < 3; k++)
                    {
                        sum += a._linear[i, k] * b._linear[k, j];
                    }

                    m._linear[i, j] = sum;
                    m._translation[i] += a._linear[i, j] * b._translation[j];
                }
            }

            return m;
        }

        /// <summary>The transformation whose rows are the given axes (unit length), after moving origin to zero.</summary>
        internal static Matrix ToLocal(CoordinateSystem cs)
        {
            var axes = Axes(cs);
            var m = new Matrix();
            for (var i = 0; i < 3; i++)
            {
                m._linear[i, 0] = axes[i].X;
                m._linear[i, 1] = axes[i].Y;
                m._linear[i, 2] = axes[i].Z;
                m._translation[i] = -(axes[i].X * cs.Origin.X + axes[i].Y * cs.Origin.Y + axes[i].Z * cs.Origin.Z);
            }

            return m;
        }

        internal static Matrix ToGlobal(CoordinateSystem cs)
        {
            var axes = Axes(cs);
            var m = new Matrix();
            for (var i = 0; i < 3; i++)
            {
                m._linear[0, i] = axes[i].X;
                m._linear[1, i] = axes[i].Y;
                m._linear[2, i] = axes[i].Z;
            }

            m._translation[0] = cs.Origin.X;
            m._translation[1] = cs.Origin.Y;
            m._translation[2] = cs.Origin.Z;
            return m;
        }

        internal static Matrix Rotation(double angle, Vector axis)
        {
            var u = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            var m = new Matrix();
            m._linear[0, 0] = t * u.X * u.X + c;
            m._linear[0, 1] = t * u.X * u.Y - s * u.Z;
            m._linear[0, 2] = t * u.X * u.Z + s * u.Y;
            m._linear[1, 0] = t * u.X * u.Y + s * u.Z;
            m._linear[1, 1] = t * u.Y * u.Y + c;
            m._linear[1, 2] = t * u.Y * u.Z - s * u.X;
            m._linear[2, 0] = t * u.X * u.Z - s * u.Y;
            m._linear[2, 1] = t * u.Y * u.Z + s * u.X;
            m._linear[2, 2] = t * u.Z * u.Z + c;
            return m;
        }

        /// <summary>Unit X, unit Y made perpendicular to X, and Z = X × Y.</summary>
        private static Vector[] Axes(CoordinateSystem cs)
        {
            var x = cs.AxisX.GetNormal();
            var y = new Vector(cs.AxisY - x * Vector.Dot(x, cs.AxisY)).GetNormal();
            return new[] { x, y, Vector.Cross(x, y) };
        }
    }

    public static class MatrixFactory
    {
        /// <summary>Rotation by angle (radians, right hand) about an axis through the origin.</summary>
        public static Matrix Rotate(double angle, Vector axis) => Matrix.Rotation(angle, axis);
    }
}
