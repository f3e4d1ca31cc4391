using Infrastructure.Geometry.Curves;
using CSInfrastructure.CodeContracts;
using MathNet.Spatial.Euclidean;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace Infrastructure.Geometry
{
    /// <summary>
    /// Static class the extends functionality of <see cref="Polyeder"/>.
    /// </summary>
    public static class PolyederExtensions
    {
        /// <summary>
        /// Adds a square that has equal width and height.
        /// </summary>
        /// <param name="polyeder">The polyeder to extend.</param>
        /// <param name="coordinateSystem">The coordinate system that this square belongs to.</param>
        /// <param name="size">The size of both side of the square.</param>
        /// <returns>A range of newly created vertex indexes for each vertex and the face index of this square.</returns>
        public static (int[], int) AddOneDSquare(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length size)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));
            // The same half-extent is used on both axes; see AddOneDRectangle.
            return AddOneDRectangle(polyeder, coordinateSystem, size, size);
        }

        /// <summary>
        /// Adds a rectangle.
        /// </summary>
        /// <param name="polyeder">The polyeder to extend.</param>
        /// <param name="coordinateSystem">The coordinate system that this rectangle belongs to.</param>
        /// <param name="width">The width of both side of the rectangle.</param>
        /// <param name="height">The height of both side of the rectangle.</param>
        /// <returns>A range of newly created vertex indexes for each vertex and the face index of this rectangle.</returns>
        public static (int[],int) AddOneDRectangle(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length width, Length height)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));
            // The corners sit at ±height on x and ±width on y, so the rectangle spans 2·height by
            // 2·width, and callers pass half sizes. Example: width 1 m and height 0.5 m give 1 m
            // along x by 2 m along y. The corners go round the outline in order, so together they
            // form one quadrilateral face.
            var squareVertexCoordinates = new[]
            {
                new Vector(height.Meters, width.Meters, 0),
                new Vector(height.Meters, -width.Meters, 0),
                new Vector(-height.Meters, -width.Meters, 0),
                new Vector(-height.Meters, width.Meters, 0),
            };
            var vertexIndexes = new List<int>();
            foreach (var vertexCoordinates in squareVertexCoordinates)
            {
                // Coordinates are local to coordinateSystem; Transform places them in the model.
                Point realizedPoint = coordinateSystem.Transform(vertexCoordinates);
                vertexIndexes.Add(polyeder.AddVertex(realizedPoint));
            }

            var faceIndex = polyeder.AddFace(vertexIndexes);
            return (vertexIndexes.ToArray(), faceIndex);
        }

        /// <summary>
        /// This method adds a rectangle from the 8 given vertexes. This method only adds the 4 rectangle faces,
        /// use <see cref="AddOneDRectangle"/> to add the missing face.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="vertexIndexes">The precalculated vertex indexes of those of the new rectangle to add.</param>
        public static void AddThreeDRectangleFaces(this Polyeder polyeder, IReadOnlyList<int> vertexIndexes)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            // Indexes 0–3 are one rectangle and 4–7 the other, in matching corner order, so corner
            // k lies opposite corner k+4. Each face joins edge k→k+1 of the first rectangle with
            // the same edge of the second. The two end rectangles are not added here.
            Guard.HasExactlyNElements(vertexIndexes, 8, nameof(vertexIndexes));
            polyeder.AddFace(new List<int> { vertexIndexes[0], vertexIndexes[1], vertexIndexes[5], vertexIndexes[4] });
            polyeder.AddFace(new List<int> { vertexIndexes[1], vertexIndexes[2], vertexIndexes[6], vertexIndexes[5] });
            polyeder.AddFace(new List<int> { vertexIndexes[2], vertexIndexes[3], vertexIndexes[7], vertexIndexes[6] });
            polyeder.AddFace(new List<int> { vertexIndexes[3], vertexIndexes[0], vertexIndexes[4], vertexIndexes[7] });
        }

        /// <summary>
        /// This method adds a pyramid from the 5 given vertexes. This method only adds the 4 triangle faces,
        /// use <see cref="AddOneDRectangle"/> to add the missing face.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="vertexIndexes">The precalculated vertex indexes of those of the new pyramid to add.</param>
        public static void AddThreeDPyramidFaces(this Polyeder polyeder, IReadOnlyList<int> vertexIndexes)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(vertexIndexes, nameof(vertexIndexes));
            // Indexes 0–3 are the base corners in order round the outline, and 4 is the tip. Each
            // triangle joins one base edge with the tip. The base is not added here.
            Guard.HasExactlyNElements(vertexIndexes, 5, nameof(vertexIndexes));
            polyeder.AddFace(new List<int> { vertexIndexes[0], vertexIndexes[1], vertexIndexes[4] });
            polyeder.AddFace(new List<int> { vertexIndexes[1], vertexIndexes[2], vertexIndexes[4] });
            polyeder.AddFace(new List<int> { vertexIndexes[2], vertexIndexes[3], vertexIndexes[4] });
            polyeder.AddFace(new List<int> { vertexIndexes[3], vertexIndexes[0], vertexIndexes[4] });
        }

        /// <summary>
        /// Adds a simple cylinder between two coordinate systems. Top and bottom of the cylinder are closed discs.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="start">The start of the cylinder.</param>
        /// <param name="end">The end of the cylinder.</param>
        /// <param name="radius">The radius of the cylinder.</param>
        public static void AddThreeDCylinder(this Polyeder polyeder, CoordinateSystem start, CoordinateSystem end, Length radius)
        {
            // 32 segments, so each step is 2π/32 = 11.25°.
            double vertexCount = 32;
            double radiusMeters = radius.Meters;
            // The two origins are the centers of the end discs, and every cap triangle fans out
            // from them.
            int startVertexIndex = polyeder.AddVertex(start.Origin);
            int endVertexIndex = polyeder.AddVertex(end.Origin);
            var startPoints = new List<Point>();
            var endPoints = new List<Point>();
            for (int i = 0; i < vertexCount; i++)
            {
                var angle = 2 * System.Math.PI * i / vertexCount;
                var xCoordinate = radiusMeters * System.Math.Cos(angle);
                var yCoordinate = radiusMeters * System.Math.Sin(angle);
                var circleSide = new Vector(xCoordinate, yCoordinate, 0.0f);
                // The same local offset is used at both ends, so point i at the start and point i
                // at the end lie on one line along the side.
                startPoints.Add(start.Transform(circleSide));
                endPoints.Add(end.Transform(circleSide));
            }

            for (int i = 0; i < vertexCount; i++)
            {
                int nextVertex = i;
                // After the last point the step wraps to 0, which closes the ring. vertexCount is
                // a double, hence the tolerance comparison.
                int previousVertex = System.Math.Abs(i + 1 - vertexCount) < 0.000001 ? 0 : i + 1;

                // Adding a point again returns its existing index, so neighbouring segments share
                // vertices.
                int startIndex = polyeder.AddVertex(startPoints[nextVertex]);
                int startIndex2 = polyeder.AddVertex(startPoints[previousVertex]);
                polyeder.AddFace(new List<int> { startVertexIndex, startIndex, startIndex2 });

                int endIndex = polyeder.AddVertex(endPoints[nextVertex]);
                int endIndex2 = polyeder.AddVertex(endPoints[previousVertex]);
                // The corner order is the reverse of the start disc, so the two caps have opposite
                // winding.
                polyeder.AddFace(new List<int> { endVertexIndex, endIndex2, endIndex });

                // These two triangles form the side quad between step i and the step after it.
                polyeder.AddFace(new List<int> { startIndex2, startIndex, endIndex });
                polyeder.AddFace(new List<int> { endIndex2, startIndex2, endIndex });
            }
        }

        /// <summary>
        /// Adds a 3D rectangle to an existing polyeder.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="line">The line to define the 3D rectangle axis.</param>
        /// <param name="width">The width of the surface.</param>
        /// <param name="height">The height or thickness of the surface.</param>
        /// <param name="coordinateSystemAdjustment">Adjustments needed for coordinate system which for some reason is not standard.</param>
        public static void AddThreeDRectangle(this Polyeder polyeder, Line line, Length width, Length height, CoordinateSystemAdjustment? coordinateSystemAdjustment = null)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(line, nameof(line));
            // Positions 0.0 and 1.0 are the two ends of the line, and the same adjustment is
            // applied at both. Sizes are halved because AddOneDRectangle spans twice its
            // arguments.
            var coordinateSystemForOneDEnd = line.GetCoordinateSystemOnRelativePosition(0.0, coordinateSystemAdjustment).SwapXYZ();
            var oneDOne = polyeder.AddOneDRectangle(coordinateSystemForOneDEnd, width / 2.0, height / 2.0);
            var coordinateSystemForOneDOtherEnd = line.GetCoordinateSystemOnRelativePosition(1.0, coordinateSystemAdjustment).SwapXYZ();
            var oneDTwo = polyeder.AddOneDRectangle(coordinateSystemForOneDOtherEnd, width / 2.0, height / 2.0);
            // The first rectangle's corners become indexes 0–3 and the second's 4–7.
            var allRectangleVertexIndex = oneDOne.Item1.Concat(oneDTwo.Item1).ToList();
            polyeder.AddThreeDRectangleFaces(allRectangleVertexIndex);
        }

        /// <summary>
        /// Adds a 3D rectangle to an existing polyeder along the x-axis of the coordinate system. The only thing the coordinate system defines is the center of the rectangle.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="coordinateSystem">The coordinate system that defines the center of the rectangle.</param>
        /// <param name="length">The length of the rectangle along the x-axis.</param>
        /// <param name="width">The width of the surface along the y-axis.</param>
        /// <param name="height">The height or thickness  of the surface along the z-axis.</param>
        public static void AddThreeDRectangle(this Polyeder polyeder,CoordinateSystem coordinateSystem, Length length, Length width, Length height)
        {
            // deltaVector is in global coordinates, so only the origin of coordinateSystem is used
            // and its axes don't turn the box. Example: length 2 m gives a line from origin−1 m to
            // origin+1 m along global x.
            var deltaVector = new Vector(length / 2.0, Length.Zero, Length.Zero);
            var positiveHalfXLengthLine = new Line(coordinateSystem.Origin - deltaVector, coordinateSystem.Origin + deltaVector);
            polyeder.AddThreeDRectangle(positiveHalfXLengthLine, width, height);
        }

        /// <summary>
        /// Adds a series of 3D rectangle to an existing polyeder along a string of points.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="points">The points to connect the different rectangles.</param>
        /// <param name="width">The width of the surface along the lines.</param>
        /// <param name="height">The height or thickness  of the surface.</param>
        /// <param name="shouldConnectLastWithFirst">Whether to draw the last line from the last to the first point</param>
        public static void AddThreeDRectangles(this Polyeder polyeder, Point[] points, Length width, Length height, bool shouldConnectLastWithFirst = false)
        {
            // There is one rectangle per consecutive pair, so n points give n−1 segments. The last
            // iteration takes a single point and is skipped.
            Guard.HasAtLeastNElements(points, 2, nameof(points), "At least 2 points must be provided");
            for (int i = 0; i < points.Length; i++)
            {
                var lineArray = points.Skip(i).Take(2).ToArray();
                if (lineArray.Length == 2)
                {
                    var line = new Line(lineArray[0], lineArray[1]);
                    polyeder.AddThreeDRectangle(line, width, height);
                }
            }

            // With only two points, the closing segment would repeat the single segment reversed,
            // so it is added only from three points up.
            if (shouldConnectLastWithFirst && points.Length > 2)
            {
                // Add last to first
                var line = new Line(points.Last(), points.First());
                polyeder.AddThreeDRectangle(line, width, height);
            }
        }

        /// <summary>
        /// Adds a 3D cube from the given coordinate system. It completely surrounds the coordinate system with a cube. 
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="coordinateSystem">The coordinate system that defines the center of the cube.</param>
        /// <param name="size">The size of each axis of the cube.</param>
        public static void AddThreeDCube(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length size)
        {
            // Length, width and height are equal. The cube is centered on the origin and aligned
            // with global x, as in the overload it calls.
            polyeder.AddThreeDRectangle(coordinateSystem, size, size, size);
        }

        /// <summary>
        /// Adds a 3D square frame around the origin of the coordinate system.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="coordinateSystem">The coordinate system.</param>
        /// <param name="size">The size of the square.</param>
        /// <param name="thickness">The thickness.</param>
        public static void AddThreeDSquare(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length size, Length thickness)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));
            // The corners sit at ±size, so the frame's centreline is a square of side 2·size.
            // Example: size 1 m gives corners at (±1, ±1) m. The bars are thickness wide and
            // thick, and the loop is closed back to the first corner.
            var squareVertexCoordinates = new[]
            {
                new Vector(size.Meters, size.Meters, 0),
                new Vector(size.Meters, -size.Meters, 0),
                new Vector(-size.Meters, -size.Meters, 0),
                new Vector(-size.Meters, size.Meters, 0),
            };
            var points = new List<Point>();
            foreach (var vertexCoordinates in squareVertexCoordinates)
            {
                points.Add(coordinateSystem.Transform(vertexCoordinates));
            }

            polyeder.AddThreeDRectangles(points.ToArray(), thickness, thickness, true);
        }

        /// <summary>
        /// Adds a pyramid in the direction of the tip, positions the pyramid on the start position of the coordinate system.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="coordinateSystem">The coordinate system.</param>
        /// <param name="tip">The tip of the pyramid.</param>
        /// <param name="width">The width of the pyramid at the start position.</param>
        public static void AddThreeDPyramid(this Polyeder polyeder, CoordinateSystem coordinateSystem, Point tip, Length width)
        {
            Guard.IsNotNull(polyeder, nameof(polyeder));
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));
            Guard.IsNotNull(tip, nameof(tip));
            // Half the width is passed because AddOneDSquare spans twice its size, which gives a
            // base of side width. Its corners become indexes 0–3 and the tip becomes 4, the layout
            // AddThreeDPyramidFaces expects. The base face itself is added by AddOneDSquare.
            var squareIndexes = polyeder.AddOneDSquare(coordinateSystem, width / 2.0);
            var tipIndex = polyeder.AddVertex(tip);
            var allVertexIndexes = squareIndexes.Item1.Concat(new[] { tipIndex }).ToList();
            polyeder.AddThreeDPyramidFaces(allVertexIndexes);
        }

        /// <summary>
        /// Adds a circle from the given coordinate system. The rotation is done around the z-axis of the coordinate system.
        /// </summary>
        /// <param name="polyeder">The polyeder</param>
        /// <param name="coordinateSystem">The coordinate system</param>
        /// <param name="radius">The radius of the circle</param>
        /// <param name="scale">The scale of the circle</param>
        /// <param name="thickness">The thickness of each surface</param>
        /// <param name="shiftPercentage">Shift the circle along the perimeter</param>
        /// <param name="circumferenceDrawPercentage">Which circumference of the circle should be drawn</param>
        /// <param name="zigzagOffset">The zigzagoffset</param>
        /// <param name="shouldBeClockwise">Should the circle be clockwise?</param>
        /// <returns>The circle points</returns>
        public static IReadOnlyList<Point> AddThreeDCircle(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length radius, Length thickness, double scale, double shiftPercentage = 0, double circumferenceDrawPercentage = 100, double zigzagOffset = 0, bool shouldBeClockwise = true)
        {
            Guard.IsNotNull(coordinateSystem, nameof(coordinateSystem));
            Guard.IsNotNull(polyeder, nameof(polyeder));
            // A zigzag uses 32 points instead of 16, giving twice as many alternations.
            double smallBoxCount = 16;
            bool isZigZag = zigzagOffset > 0;
            if (isZigZag)
            {
                smallBoxCount = 32;
            }

            const double oneTurn = 2 * System.Math.PI;
            // Percentages convert to radians as 0.02·p·π = p/100 · 2π. Example: 100 gives a full
            // turn, and 25 gives a shift of π/2.
            double startShift = 0.02 * circumferenceDrawPercentage * System.Math.PI;
            double realWorldShift = 0.02 * shiftPercentage * System.Math.PI;
            var points = new List<Point>();
            for (int i = 0; i < smallBoxCount; i++)
            {
                var radiusMeters = radius.Meters * scale;
                if (isZigZag)
                {
                    // The sign flips at every point, so radii alternate r·(1+z) and r·(1−z).
                    // Example: z = 0.1 gives 1.1r, 0.9r, 1.1r, ….
                    radiusMeters *= 1 + zigzagOffset;
                    zigzagOffset = -zigzagOffset;
                }

                // Point i sits at i/count of the drawn arc plus the shift; with 100 and 16 points
                // the step is π/8. The last point lands one step before the end of the arc, so for
                // a full circle the closing segment completes the ring.
                var angle = (startShift * i / smallBoxCount) + realWorldShift;
                if (shouldBeClockwise)
                {
                    // Mirrors the angle so the points run the other way round the z-axis.
                    angle = oneTurn - angle;
                }

                var xCoordinate = System.Math.Cos(angle) * radiusMeters;
                var yCoordinate = System.Math.Sin(angle) * radiusMeters;
                var circleSide = new Vector(xCoordinate, yCoordinate, 0.0f);
                var point = coordinateSystem.Transform(circleSide);
                points.Add(point);
            }

            // Only exactly 100 closes the ring back to the first point.
            polyeder.AddThreeDRectangles(points.ToArray(), thickness, thickness, circumferenceDrawPercentage.Equals(100));
            return points.AsReadOnly();
        }

        /// <summary>
        /// Adds a 3D zig zag to an existing polyeder.
        /// </summary>
        /// <param name="polyeder">The polyeder.</param>
        /// <param name="coordinateSystem">The coordinate system that defines the start of the zig zag on its z-axis.</param>
        /// <param name="length">The vertical length of the zigzag.</param>
        /// <param name="width">The horizontal width from the middle of the rods.</param>
        /// <param name="thickness">The thickness of the zigzag.</param>
        public static void AddThreeDZigZag(this Polyeder polyeder, CoordinateSystem coordinateSystem, Length length, Length width, Length thickness)
        {
            var points = new List<Point>();
            // 11 points, i = −5..5, at heights length·i/11, i.e. from −5/11 to +5/11 of length
            // around the origin. Even i go to +width and odd i (−5 included) to −width, so
            // successive points alternate sides.
            for (int i = -5; i <= 5; i++)
            {
                var iteration = length * i / 11.0;
                var horizontalOffset = (i & 1) == 0 ? width : -width;
                var positionToDrawLine = new Vector(Length.Zero, horizontalOffset, iteration);
                points.Add(coordinateSystem.Transform(positionToDrawLine));
            }

            polyeder.AddThreeDRectangles(points.ToArray(), thickness, thickness, false);
        }
    }
}
