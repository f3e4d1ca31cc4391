using System;
using System.Linq;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using Infrastructure.Geometry.Enums;
using UnitsNet;
using Xunit;

namespace Infrastructure.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// A 4 by 3 rectangle in the XY plane, listed anticlockwise seen from +Z, so its area is
        /// 12.
        /// </summary>
        private static readonly Point A = new Point(0, 0, 0), B = new Point(4, 0, 0), C = new Point(4, 3, 0), D = new Point(0, 3, 0);

        [Fact]
        public void RectangularLoopHasAreaNormalAndOrientation()
        {
            var loop = new Loop(new Line(A, B), new Line(B, C), new Line(C, D), new Line(D, A));
            var reversed = new Loop(new Line(A, D), new Line(D, C), new Line(C, B), new Line(B, A));
            // One polyline that closes by repeating A describes the same loop as the four separate
            // lines.
            var polyline = new Loop(new Line(A, B, C, D, A));

            Assert.Equal(12, loop.Area().SquareMeters, 6);
            // The normal is not a unit vector. Its length equals the area, 12, and it points to +Z
            // for the anticlockwise order.
            Assert.Equal(new Vector(0, 0, 12), loop.Normal);
            Assert.Equal(12, polyline.Area().SquareMeters, 6);
            Assert.True(loop.HasSameOrientation(polyline));
            Assert.False(loop.HasSameOrientation(reversed));
        }

        [Fact]
        public void CircleThroughThreePoints()
        {
            // Three points on the unit circle about the origin in the XY plane.
            var circle = new Circle3Points(new[] { new Point(1, 0, 0), new Point(0, 1, 0), new Point(-1, 0, 0) });

            Assert.True(circle.IsPointOn(new Point(0, -1, 0)));
            // (0.5, 0, 0) lies inside the circle and (0, 0, -1) lies off its plane, so neither
            // counts as on it.
            Assert.False(circle.IsPointOn(new Point(0.5, 0, 0)));
            Assert.False(circle.IsPointOn(new Point(0, 0, -1)));
            var loop = new Loop(circle);
            Assert.True(loop.Normal.Z.Meters > 0);
            // The range allows an area at or a little below pi, the exact value for a unit circle.
            Assert.InRange(loop.Area().SquareMeters, 3.0, Math.PI);
            // A loop made of the circle and any further curve must throw ArgumentException.
            Assert.Throws<ArgumentException>(() => new Loop(circle, new Line(A, B)));
        }

        [Fact]
        public void CoordinateSystemChangesOrientationAndTransforms()
        {
            var system = new CoordinateSystem(new Point(1, 2, 3));
            // The three lengths give the vector (0, 0, 1) that the new Y axis is aligned to.
            var adjustment = new CoordinateSystemAdjustment(CoordinateSystemAdjustmentType.YByVector, Length.Zero, Length.Zero, Length.FromMeters(1));

            var changed = system.ChangeOrientation(new Vector(1, 0, 0), adjustment);
            // A 90 degree turn about the unchanged X axis takes Y onto global Z and leaves the
            // origin where it is.
            var rotated = system.ChangeOrientation(system.X, new CoordinateSystemAdjustment(Angle.FromDegrees(90)));

            Assert.Equal(new Vector(0, 0, 1), changed.Y);
            Assert.Equal(new Vector(0, -1, 0), changed.Z);
            // Local (0, 1, 0) now runs along global Z, so from origin (1, 2, 3) it lands at (1, 2,
            // 4).
            Assert.Equal(new Point(1, 2, 4), changed.Transform(new Vector(0, 1, 0)));
            Assert.Equal(new Vector(0, 0, 1), rotated.Y);
            Assert.Equal(new Point(1, 2, 3), rotated.Origin);
        }

        [Fact]
        public void PolyederMergesRepeatedPointAndBuildsCube()
        {
            var polyeder = new Polyeder(0);
            Assert.Equal(0, polyeder.AddVertex(1, 2, 3));
            Assert.Equal(0, polyeder.AddVertex(new Point(1, 2, 3)));
            // A point 1e-7 m away is expected to merge with the existing vertex, so the merge
            // tolerance is larger than that.
            Assert.Equal(0, polyeder.AddVertex(new Point(1 + 1e-7, 2, 3)));
            Assert.Equal(1, polyeder.VerticesCount);

            var cube = new Polyeder(0);
            cube.AddThreeDCube(new CoordinateSystem(), Length.FromMeters(1));

            Assert.Equal(8, cube.VerticesCount);
            Assert.Equal(6, cube.FacesCount);
            // A 1 m cube centred on the system's origin has every coordinate at ±0.5. Rounding to
            // 9 places absorbs floating error.
            Assert.All(cube.Vertices, v => Assert.Equal(0.5, Math.Abs(v.Z.Meters), 9));
            Assert.Equal(new[] { -0.5, 0.5 }, cube.Vertices.Select(v => Math.Round(v.X.Meters, 9)).Distinct().OrderBy(x => x));
        }
    }
}
