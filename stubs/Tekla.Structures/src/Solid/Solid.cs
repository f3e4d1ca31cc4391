// Stand-in for the CAD host's Open API: Tekla.Structures.Solid (Solid, Face, Loop and their enumerators). The solid of a
// part is computed from its geometry and profile: a box along each straight member piece (profile "h*w", or "d" for both),
// or a plate's outline extruded by its thickness (the profile's first number), centred on the reference line or plane.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace Tekla.Structures.Solid
{
    public class Solid
    {
        private readonly List<Face> _faces;

        private Solid(List<Face> faces)
        {
            _faces = faces;
        }

        public FaceEnumerator GetFaceEnumerator() => new FaceEnumerator(_faces);

        /// <summary>
        /// Cuts (BooleanPart objects on this part) and the Position settings are not applied here.
        /// The host's solid of a part has its cuts taken out by default and is placed by its plane,
        /// depth and rotation offsets.
        /// </summary>
        internal static Solid Of(Part part)
        {
            var sizes = Regex.Matches(part.Profile.ProfileString ?? string.Empty, @"\d+(\.\d+)?")
                .Cast<System.Text.RegularExpressions.Match>()
                .Select(x => double.Parse(x.Value, CultureInfo.InvariantCulture))
                .ToList();
            var first = sizes.Count > 0 ? sizes[0] : 0.0;
            var second = sizes.Count > 1 ? sizes[1] : first;
            var faces = new List<Face>();
            switch (part)
            {
                case Beam beam:
                    faces.AddRange(Box(beam.StartPoint, beam.EndPoint, first, second));
                    break;
                case PolyBeam polyBeam:
                    var points = polyBeam.Contour.ContourPoints.Cast<Point>().ToList();
                    for (var i = 1; i < points.Count; i++)
                    {
                        faces.AddRange(Box(points[i - 1], points[i], first, second));
                    }

                    break;
                case ContourPlate plate:
                    faces.AddRange(Slab(plate.Contour.ContourPoints.Cast<Point>().ToList(), first));
                    break;
            }

            return new Solid(faces);
        }

        private static IEnumerable<Face> Box(Point start, Point end, double height, double width)
        {
            var cs = Axes.AlongMember(start, end);
            var y = cs.AxisY * (height / 2);
            var z = Vector.Cross(cs.AxisX, cs.AxisY) * (width / 2);
            Point Corner(Point p, int sy, int sz) => p + y * sy + z * sz;
            var s = new[] { Corner(start, -1, -1), Corner(start, 1, -1), Corner(start, 1, 1), Corner(start, -1, 1) };
            var e = new[] { Corner(end, -1, -1), Corner(end, 1, -1), Corner(end, 1, 1), Corner(end, -1, 1) };
            var x = cs.AxisX;
            var ny = cs.AxisY;
            var nz = Vector.Cross(cs.AxisX, cs.AxisY);
            yield return new Face(x * -1, s.Reverse());
            yield return new Face(x, e);
            yield return new Face(ny * -1, new[] { s[0], e[0], e[3], s[3] });
            yield return new Face(ny, new[] { s[1], s[2], e[2], e[1] });
            yield return new Face(nz * -1, new[] { s[0], s[1], e[1], e[0] });
            yield return new Face(nz, new[] { s[3], e[3], e[2], s[2] });
        }

        private static IEnumerable<Face> Slab(List<Point> outline, double thickness)
        {
            if (outline.Count < 3)
            {
                yield break;
            }

            var n = Axes.Normal(outline);
            var top = outline.Select(p => p + n * (thickness / 2)).ToList();
            var bottom = outline.Select(p => p + n * (-thickness / 2)).ToList();
            yield return new Face(n, top);
            yield return new Face(n * -1, Enumerable.Reverse(bottom));
            for (var i = 0; i < outline.Count; i++)
            {
                var j = (i + 1) % outline.Count;
                var side = Vector.Cross(new Vector(outline[j] - outline[i]), n).GetNormal();
                yield return new Face(side, new[] { bottom[i], bottom[j], top[j], top[i] });
            }
        }
    }

    public class Face
    {
        private readonly List<Loop> _loops;

        internal Face(Vector normal, IEnumerable<Point> vertices)
        {
            Normal = normal.GetNormal();
            // Every face has exactly one outer loop. Host faces can carry inner loops as well, for
            // holes in a face.
            _loops = new List<Loop> { new Loop(vertices.ToList()) };
        }

        /// <summary>Outward unit normal.</summary>
        public Vector Normal { get; }

        public LoopEnumerator GetLoopEnumerator() => new LoopEnumerator(_loops);
    }

    public class Loop
    {
        private readonly List<Point> _vertices;

        internal Loop(List<Point> vertices)
        {
            _vertices = vertices;
        }

        public VertexEnumerator GetVertexEnumerator() => new VertexEnumerator(_vertices);
    }

    public class FaceEnumerator : ListEnumerator<Face>
    {
        internal FaceEnumerator(List<Face> faces)
            : base(faces)
        {
        }
    }

    public class LoopEnumerator : ListEnumerator<Loop>
    {
        internal LoopEnumerator(List<Loop> loops)
            : base(loops)
        {
        }
    }

    public class VertexEnumerator : ListEnumerator<Point>
    {
        internal VertexEnumerator(List<Point> vertices)
            : base(vertices)
        {
        }
    }
}
