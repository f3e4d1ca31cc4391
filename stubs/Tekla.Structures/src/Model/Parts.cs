// Stand-in for the CAD host's Open API: Tekla.Structures.Model parts (Part, Beam, PolyBeam, ContourPlate, BooleanPart),
// with Material, Profile, Position, Contour, ContourPoint, Chamfer.
using System.Collections;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class Part : ModelObject
    {
        public string Name { get; set; } = string.Empty;

        public string Class { get; set; } = string.Empty;

        public string Finish { get; set; } = string.Empty;

        public Material Material { get; set; } = new Material();

        public Profile Profile { get; set; } = new Profile();

        public Position Position { get; set; } = new Position();

        /// <summary>The part's solid: a box along each straight piece, or the plate's outline extruded by its thickness.</summary>
        public Solid.Solid GetSolid() => Solid.Solid.Of(this);
    }

    public class Material
    {
        public string MaterialString { get; set; } = string.Empty;
    }

    public class Profile
    {
        public string ProfileString { get; set; } = string.Empty;
    }

    public class Position
    {
        public enum PlaneEnum
        {
            MIDDLE = 0,
            LEFT = 1,
            RIGHT = 2
        }

        public enum RotationEnum
        {
            FRONT = 0,
            TOP = 1,
            BACK = 2,
            BELOW = 3
        }

        public enum DepthEnum
        {
            MIDDLE = 0,
            FRONT = 1,
            BEHIND = 2
        }

        public PlaneEnum Plane { get; set; }

        public double PlaneOffset { get; set; }

        public DepthEnum Depth { get; set; }

        public double DepthOffset { get; set; }

        public RotationEnum Rotation { get; set; }

        public double RotationOffset { get; set; }
    }

    public class Beam : Part
    {
        public enum BeamTypeEnum
        {
            BEAM = 0,
            PANEL = 1,
            STRIP_FOOTING = 2,
            PAD_FOOTING = 3,
            COLUMN = 4
        }

        public Beam(BeamTypeEnum beamType)
        {
            Type = beamType;
        }

        public BeamTypeEnum Type { get; set; }

        public Point StartPoint { get; set; } = new Point();

        public Point EndPoint { get; set; } = new Point();

        /// <summary>As the host does, a beam put into the model goes into each analysis model too, with a node at either end.</summary>
        public override bool Insert() => base.Insert() && Analysis.AnalysisStore.AddPart(Identifier, StartPoint, EndPoint);

        /// <summary>Origin at the start point, X along the member, Y towards global Z (global X for a vertical member).</summary>
        public override CoordinateSystem GetCoordinateSystem() => Axes.AlongMember(StartPoint, EndPoint);
    }

    public class PolyBeam : Part
    {
        public enum PolyBeamTypeEnum
        {
            BEAM = 0,
            PANEL = 1,
            STRIP_FOOTING = 2,
            COLUMN = 4
        }

        public PolyBeam(PolyBeamTypeEnum polyBeamType)
        {
            Type = polyBeamType;
        }

        public PolyBeamTypeEnum Type { get; set; }

        public Contour Contour { get; set; } = new Contour();

        /// <summary>Along the first segment of the contour.</summary>
        public override CoordinateSystem GetCoordinateSystem()
        {
            var points = Contour.ContourPoints.Cast<Point>().ToList();
            return points.Count < 2 ? new CoordinateSystem() : Axes.AlongMember(points[0], points[1]);
        }
    }

    public class ContourPlate : Part
    {
        public Contour Contour { get; set; } = new Contour();

        /// <summary>Origin at the first contour point, X along the first edge, Z along the contour's normal.</summary>
        public override CoordinateSystem GetCoordinateSystem() => Axes.OfPolygon(Contour.ContourPoints.Cast<Point>().ToList());
    }

    public class BooleanPart : ModelObject
    {
        public ModelObject Father { get; set; }

        public Part OperativePart { get; set; }

        public bool SetOperativePart(Part operativePart)
        {
            OperativePart = operativePart;
            return operativePart != null;
        }

        /// <summary>A cut needs a father in the model and a tool part.</summary>
        public override bool Insert() => Father != null && ModelStore.Find(Father.Identifier) != null && OperativePart != null && base.Insert();

        internal override ModelObject Owner => Father;
    }

    public class Contour
    {
        /// <summary>ContourPoint items.</summary>
        public ArrayList ContourPoints { get; set; } = new ArrayList();
    }

    /// <summary>A contour point; its chamfer is not drawn.</summary>
    public class ContourPoint : Point
    {
        public ContourPoint(Point point, Chamfer chamfer)
            : base(point)
        {
        }
    }

    public class Chamfer
    {
        public enum ChamferTypeEnum
        {
            CHAMFER_ARC_POINT = 6
        }

        public Chamfer(double x, double y, ChamferTypeEnum type)
        {
        }
    }

    public class Polygon
    {
        /// <summary>Point items.</summary>
        public ArrayList Points { get; set; } = new ArrayList();
    }

    public class PolyLine
    {
        /// <summary>Point items.</summary>
        public ArrayList Points { get; set; } = new ArrayList();
    }

    /// <summary>Local systems of members and plates.</summary>
    internal static class Axes
    {
        internal static CoordinateSystem AlongMember(Point start, Point end)
        {
            var x = new Vector(end - start).GetNormal();
            var up = new Vector(0, 0, 1);
            if (Vector.Cross(x, up).GetLength() < 1e-9)
            {
                up = new Vector(1, 0, 0);
            }

            var y = new Vector(up - x * Vector.Dot(up, x)).GetNormal();
            return new CoordinateSystem(new Point(start), x, y);
        }

        internal static CoordinateSystem OfPolygon(System.Collections.Generic.IList<Point> points)
        {
            if (points.Count < 3)
            {
                return new CoordinateSystem();
            }

            var normal = Normal(points);
            var x = new Vector(points[1] - points[0]).GetNormal();
            return new CoordinateSystem(new Point(points[0]), x, Vector.Cross(normal, x).GetNormal());
        }

        /// <summary>Newell's normal of a closed polygon (unit length).</summary>
        internal static Vector Normal(System.Collections.Generic.IList<Point> points)
        {
            double nx = 0, ny = 0, nz = 0;
            for (var i = 0; i < points.Count; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
            }

            return new Vector(nx, ny, nz).GetNormal();
        }
    }
}
