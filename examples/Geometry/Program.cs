/*
 * Example that prints results from the geometry library. It builds a coordinate system at (1, 2,
 * 0) with its X along (0, 1, 0), a closed loop of four lines, and a cube primitive placed in that
 * system.
 */
using System;
using Infrastructure.Geometry;
using Infrastructure.Geometry.Curves;
using UnitsNet;

namespace Geometry.Example
{
    /// <summary>
    /// Builds a coordinate system, a loop of lines and a polyhedron primitive, and prints what they give.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var coordinateSystem = new CoordinateSystem(new Point(1, 2, 0), new Vector(0, 1, 0));
            Console.WriteLine($"Coordinate system: origin {coordinateSystem.Origin}, X {coordinateSystem.X.Magnitude:0.###} m long along (0,1,0)");
            Console.WriteLine($"Local (1,0,0) lies at {coordinateSystem.Transform(new Vector(1, 0, 0))}");

            var a = new Point(0, 0, 0);
            var b = new Point(4, 0, 0);
            var c = new Point(4, 3, 0);
            var d = new Point(0, 3, 0);
            // The four lines run from a to b to c to d and back to a, enclosing a 4 by 3 rectangle
            // in the z = 0 plane.
            var loop = new Loop(new Line(a, b), new Line(b, c), new Line(c, d), new Line(d, a));
            Console.WriteLine($"Loop area: {loop.Area().SquareMeters:0.###} m2");
            Console.WriteLine($"Loop normal: ({loop.Normal.X.Meters:0.###}, {loop.Normal.Y.Meters:0.###}, {loop.Normal.Z.Meters:0.###})");

            var polyeder = new Polyeder(0xFFFF0000);
            // The cube is placed in the coordinate system built above and sized by 0.5 m.
            polyeder.AddThreeDCube(coordinateSystem, Length.FromMeters(0.5));
            Console.WriteLine($"Cube: {polyeder.VerticesCount} vertices, {polyeder.FacesCount} faces");
        }
    }
}
