/*
 * Holds a chain of curves bounding a region, together with sample points taken from those curves.
 * The constructor validates the curves: either one circular curve (or a Line with more than two
 * points), or at least two curves with no circles. It then checks the distinct point count and
 * samples the points. Normal and Area are both computed from the sampled points, so curved
 * segments contribute through their approximation positions.
 */
using CSInfrastructure.CodeContracts;
using Infrastructure.Geometry.Curves;
using Infrastructure.Geometry.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace Infrastructure.Geometry
{
    public sealed class Loop
    {
        private readonly List<Point> points = new List<Point>();
        private readonly List<Curve> curves = new List<Curve>();
        /// <summary>
        /// Cached result of CalculateNormal. It is null until Normal is first read and is never
        /// reset, since the point list is only filled during construction.
        /// </summary>
        private Vector _norm;

        public Loop(params Curve[] curves)
        {
            Guard.IsNotNull(curves, nameof(curves));

            // Decided first because a circular loop needs only 2 distinct points, while any other
            // loop needs 3.
            bool isCircle = IsCircle(curves);

            CheckDistinctPoints(isCircle, curves);
            ProcessCurves(curves);
        }

        private bool IsCircle(Curve[] curves)
        {
            if (curves.Length == 1)
            {
                return IsSingleCircularCurve(curves[0]);
            }

            Guard.HasAtLeastNElements(curves, 2, nameof(curves));
            Guard.IsTrue<ArgumentException>(!curves.Any(curve => curve is Circle3Points || curve is CircleCenterPoint),
                "If more than 1 curve is provided, none can be CircleCP or Circle3P");

            return false;
        }

        /// <summary>
        /// A lone curve must be one of the two circle types or a Line with more than two points;
        /// anything else throws.
        /// </summary>
        private bool IsSingleCircularCurve(Curve curve)
        {
            if (curve is Circle3Points || curve is CircleCenterPoint)
            {
                return true;
            }
            else if (curve is Line && curve.Points.Count > 2)
            {
                return false;
            }

            throw new ArgumentException("If only 1 curve is provided, it needs to be CircleCP, Circle3P or Spline");
        }

        private void CheckDistinctPoints(bool isCircleLoop, Curve[] curves)
        {
            // Distinct works through the shared hash code and tolerant Equals of Point, so points
            // within 1e-5 count as one.
            var distinctPoints = curves.SelectMany(curve => curve.Points).Distinct().ToArray();

            if (isCircleLoop)
            {
                Guard.HasAtLeastNElements(distinctPoints, 2, "distinctPoints", "A circular loop must contain at least 2 distinct points");
            }
            else
            {
                Guard.HasAtLeastNElements(distinctPoints, 3, "distinctPoints", "A loop must contain at least 3 distinct points");
            }
        }

        /// <summary>
        /// Each curve with more than one segment adds its approximation positions, with the first
        /// one included. Any other curve adds only its Begin.
        /// </summary>
        private void ProcessCurves(Curve[] curves)
        {
            foreach (var curve in curves)
            {
                this.curves.Add(curve);

                if (curve.GetSegmentCount() > 1)
                {
                    var positions = curve.GetPositionsByApproximation(PositionControl.IncludeFirst).ToArray();
                    foreach (var position in positions)
                    {
                        points.Add(curve.GetPointOnPosition(position));
                    }
                }
                else
                {
                    points.Add(curve.Begin);
                }
            }
        }

        public IReadOnlyList<Curve> Curves => this.curves.AsReadOnly();
        public IReadOnlyList<Point> Points => this.points.AsReadOnly();

        /// <summary>
        /// Compares the two normals with the | operator: a positive result means the loops wind the
        /// same way, and zero or negative means they do not.
        /// </summary>
        public bool HasSameOrientation(Loop otherLoop)
        {
            return (Normal | otherLoop.Normal) > 0;
        }

        public Vector Normal
        {
            get
            {
                if (_norm == null)
                    CalculateNormal();

                return _norm;
            }
        }

        /// <summary>
        /// Fans the polygon out from the first point and sums the products of consecutive edge
        /// vectors from it. Halved, the sum is the vector area. Example: the square
        /// (0,0,0),(1,0,0),(1,1,0),(0,1,0) adds (0,0,1) twice, giving (0,0,1). Fewer than 3 points
        /// give the zero vector.
        /// </summary>
        private void CalculateNormal()
        {
            var norm = new Vector(0, 0, 0);
            var p0 = this.points[0];

            for (var i = 2; i < this.points.Count; i++)
            {
                var a = this.points[i - 1] - p0;
                var b = this.points[i] - p0;
                norm += a * b;
            }

            _norm = norm / 2;
        }

        /// <summary>
        /// Throws unless the Begin of the first curve equals the End of the last within Point's
        /// 1e-5 tolerance. Then it sums the products of consecutive position vectors, wrapping from
        /// the last point to the first, and halves the length of the sum. Example: a unit square
        /// gives (0,0,1) twice, so the area is 2/2=1 square meter.
        /// </summary>
        public Area Area()
        {
            Guard.IsNotNull(this.curves, nameof(curves));

            var firstPoint = this.curves.First().Begin;
            var lastPoint = this.curves.Last().End;

            if (firstPoint != lastPoint)
            {
                throw new InvalidOperationException("Area can only be calculated for a closed loop.");
            }

            var resultVector = new Vector(Length.Zero, Length.Zero, Length.Zero);

            for (int i = 0; i < this.Points.Count; i++)
            {
                resultVector = CalculateAreaResultVector(resultVector, i);
            }

            return UnitsNet.Area.FromSquareMeters(resultVector.Magnitude / 2);
        }

        private Vector CalculateAreaResultVector(Vector result, int index)
        {
            var p1 = (Vector)this.Points[index];
            var p2 = (Vector)this.Points[index + 1 >= this.Points.Count ? 0 : index + 1];
            var crossProduct = p1 * p2;

            return new Vector(result.X + crossProduct.X, result.Y + crossProduct.Y, result.Z + crossProduct.Z);
        }
    }
}
