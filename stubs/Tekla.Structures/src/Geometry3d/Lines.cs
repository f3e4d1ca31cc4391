// Stand-in for the CAD host's Open API: Tekla.Structures.Geometry3d Line, LineSegment, GeometricPlane, CoordinateSystem, AABB.
namespace Tekla.Structures.Geometry3d
{
    public class Line
    {
        public Line(Point p1, Point p2)
        {
            Origin = new Point(p1);
            Direction = new Vector(p2 - p1);
        }

        public Point Origin { get; set; }

        public Vector Direction { get; set; }
    }

    public class LineSegment
    {
        public LineSegment(Point point1, Point point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        public Point Point1 { get; set; }

        public Point Point2 { get; set; }

        public Vector GetDirectionVector() => new Vector(Point2 - Point1);
    }

    /// <summary>A plane through Origin with the given Normal.</summary>
    public class GeometricPlane
    {
        /// <summary>The global XY plane.</summary>
        public GeometricPlane()
            : this(new Point(0, 0, 0), new Vector(0, 0, 1))
        {
        }

        public GeometricPlane(Point origin, Vector normal)
        {
            Origin = new Point(origin);
            Normal = new Vector(normal);
        }

        public GeometricPlane(CoordinateSystem coordinateSystem)
            : this(coordinateSystem.Origin, Vector.Cross(coordinateSystem.AxisX, coordinateSystem.AxisY))
        {
        }

        internal Point Origin { get; }

        internal Vector Normal { get; }

        public Vector GetNormal() => Normal.GetNormal();
    }

    public class CoordinateSystem
    {
        public CoordinateSystem()
            : this(new Point(0, 0, 0), new Vector(1, 0, 0), new Vector(0, 1, 0))
        {
        }

        public CoordinateSystem(Point origin, Vector axisX, Vector axisY)
        {
            Origin = origin;
            AxisX = axisX;
            AxisY = axisY;
        }

        public Point Origin { get; set; }

        public Vector AxisX { get; set; }

        public Vector AxisY { get; set; }
    }

    /// <summary>Axis-aligned bounding box.</summary>
    public class AABB
    {
        public AABB()
        {
            MinPoint = new Point();
            MaxPoint = new Point();
        }

        public Point MinPoint { get; set; }

        public Point MaxPoint { get; set; }
    }
}
