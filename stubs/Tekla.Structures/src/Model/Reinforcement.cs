// Stand-in for the CAD host's Open API: Tekla.Structures.Model reinforcement (Reinforcement, BaseRebarGroup, RebarGroup,
// CircleRebarGroup, SingleRebar, RebarMesh, RebarHookData, NumberingSeries, RebarGeometry). The bar geometry is computed
// from the group's polygons and spacing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class Reinforcement : ModelObject
    {
        public enum RebarOffsetTypeEnum
        {
            OFFSET_TYPE_LEG_LENGTH = 0,
            OFFSET_TYPE_COVER_THICKNESS = 1
        }

        /// <summary>
        /// Rebar offsets (OnPlaneOffsets, FromPlaneOffset, the start and end point offsets) and
        /// bend radii are kept but not used when the stub builds bar geometry. The host instead
        /// moves the bars off the given polygons by cover and offsets and bends them at the radii.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        public string Grade { get; set; } = string.Empty;

        public int Class { get; set; }

        public ModelObject Father { get; set; }

        public NumberingSeries NumberingSeries { get; set; } = new NumberingSeries();

        /// <summary>double items.</summary>
        public ArrayList OnPlaneOffsets { get; set; } = new ArrayList();

        public double FromPlaneOffset { get; set; }

        public RebarOffsetTypeEnum StartPointOffsetType { get; set; }

        public double StartPointOffsetValue { get; set; }

        public RebarOffsetTypeEnum EndPointOffsetType { get; set; }

        public double EndPointOffsetValue { get; set; }

        /// <summary>A rebar needs a father part in the model.</summary>
        public override bool Insert() => Father != null && ModelStore.Find(Father.Identifier) != null && base.Insert();

        internal override ModelObject Owner => Father;

        /// <summary>
        /// The count is whatever Bars yields for these stub shapes. It can differ from the host,
        /// which counts the bars it actually generates after offsets, cuts and exclusions.
        /// </summary>
        public int GetNumberOfRebars() => Bars().Count;

        /// <summary>RebarGeometry items, one per bar (hooks are not drawn).</summary>
        public ArrayList GetRebarGeometries(bool withHooks)
        {
            return new ArrayList(Bars().Select(points => new RebarGeometry { Shape = new PolyLine { Points = new ArrayList(points) } }).ToList());
        }

        /// <summary>The centre line points of each bar.</summary>
        internal abstract List<List<Point>> Bars();
    }

    public class NumberingSeries
    {
        public string Prefix { get; set; } = string.Empty;

        public int StartNumber { get; set; }
    }

    public class RebarGeometry
    {
        public PolyLine Shape { get; set; } = new PolyLine();
    }

    public class RebarHookData
    {
        public enum RebarHookShapeEnum
        {
            NO_HOOK = 0,
            CUSTOM_HOOK = 4
        }

        public RebarHookShapeEnum Shape { get; set; }

        public double Angle { get; set; }

        public double Length { get; set; }

        public double Radius { get; set; }
    }

    public abstract class BaseRebarGroup : Reinforcement
    {
        public enum RebarGroupSpacingTypeEnum
        {
            SPACING_TYPE_UNDEFINED = 0,
            SPACING_TYPE_EXACT_NUMBER = 2,
            SPACING_TYPE_TARGET_SPACE = 3
        }

        public enum RebarGroupStirrupTypeEnum
        {
            STIRRUP_TYPE_POLYGONAL = 0,
            STIRRUP_TYPE_TAPERED_CURVED = 1
        }

        public enum ExcludeTypeEnum
        {
            EXCLUDE_TYPE_NONE = 0,
            EXCLUDE_TYPE_FIRST = 1
        }

        public string Size { get; set; } = string.Empty;

        public Point StartPoint { get; set; } = new Point();

        public Point EndPoint { get; set; } = new Point();

        /// <summary>double items.</summary>
        public ArrayList RadiusValues { get; set; } = new ArrayList();

        /// <summary>double items: the target spacing, or for SPACING_TYPE_EXACT_NUMBER the number of bars.</summary>
        public ArrayList Spacings { get; set; } = new ArrayList();

        public RebarGroupSpacingTypeEnum SpacingType { get; set; }

        public RebarGroupStirrupTypeEnum StirrupType { get; set; }

        public ExcludeTypeEnum ExcludeType { get; set; }

        public RebarHookData StartHook { get; set; } = new RebarHookData();

        public RebarHookData EndHook { get; set; } = new RebarHookData();

        internal abstract List<Polygon> ShapePolygons { get; }

        /// <summary>
        /// Bars are spread between each pair of consecutive polygons (one bar at each polygon, and
        /// between them at the spacing), the shape interpolated point by point.
        /// </summary>
        internal override List<List<Point>> Bars()
        {
            var polygons = ShapePolygons.Select(x => x.Points.Cast<Point>().ToList()).Where(x => x.Count > 0).ToList();
            var bars = new List<List<Point>>();
            if (polygons.Count == 0)
            {
                return bars;
            }

            bars.Add(polygons[0]);
            for (var k = 1; k < polygons.Count; k++)
            {
                var from = polygons[k - 1];
                var to = polygons[k];
                var intervals = Intervals(new Vector(to[0] - from[0]).GetLength());
                for (var i = 1; i <= intervals; i++)
                {
                    var t = (double)i / intervals;
                    bars.Add(from.Select((p, j) =>
                    {
                        var q = j < to.Count ? to[j] : p + (to[0] - from[0]);
                        return new Point(p.X + (q.X - p.X) * t, p.Y + (q.Y - p.Y) * t, p.Z + (q.Z - p.Z) * t);
                    }).ToList());
                }
            }

            if (ExcludeType == ExcludeTypeEnum.EXCLUDE_TYPE_FIRST && bars.Count > 0)
            {
                bars.RemoveAt(0);
            }

            return bars;
        }

        private int Intervals(double length)
        {
            var value = Spacings.Count > 0 ? Convert.ToDouble(Spacings[0]) : 0.0;
            if (SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER)
            {
                return Math.Max(1, (int)Math.Round(value) - 1);
            }

            return value > 0 ? Math.Max(1, (int)Math.Round(length / value)) : 1;
        }
    }

    public class RebarGroup : BaseRebarGroup
    {
        /// <summary>Polygon items: the bar shape at the start of the group (and further along it).</summary>
        public ArrayList Polygons { get; set; } = new ArrayList();

        internal override List<Polygon> ShapePolygons => Polygons.Cast<Polygon>().ToList();
    }

    public class CircleRebarGroup : BaseRebarGroup
    {
        public Polygon Polygon { get; set; } = new Polygon();

        internal override List<Polygon> ShapePolygons => new List<Polygon> { Polygon };
    }

    public class SingleRebar : Reinforcement
    {
        public Polygon Polygon { get; set; } = new Polygon();

        public string Size { get; set; } = string.Empty;

        public RebarHookData StartHook { get; set; } = new RebarHookData();

        public RebarHookData EndHook { get; set; } = new RebarHookData();

        /// <summary>
        /// The bar is the polygon exactly as given, with hooks and offsets not applied. The host
        /// shifts the bar ends by the offset values and adds the hooks.
        /// </summary>
        internal override List<List<Point>> Bars()
        {
            var points = Polygon.Points.Cast<Point>().ToList();
            return points.Count == 0 ? new List<List<Point>>() : new List<List<Point>> { points };
        }
    }

    /// <summary>
    /// Only longitudinal bars are produced. CrossDistances, CrossSize, the overhangs and
    /// CutByFatherPartCuts have no effect in the stub, unlike the host, which lays cross bars too
    /// and extends bars by the overhangs.
    /// </summary>
    public class RebarMesh : Reinforcement
    {
        public enum RebarMeshTypeEnum
        {
            RECTANGULAR_MESH = 0,
            POLYGON_MESH = 1
        }

        public enum RebarMeshSpacingMethodEnum
        {
            SPACING_TYPE_SAME_DISTANCE = 0
        }

        public enum RebarMeshCrossBarLocationEnum
        {
            LOCATION_TYPE_ABOVE = 0,
            LOCATION_TYPE_BELOW = 1
        }

        public Polygon Polygon { get; set; } = new Polygon();

        public string CatalogName { get; set; } = string.Empty;

        public RebarMeshTypeEnum MeshType { get; set; }

        public string LongitudinalSize { get; set; } = string.Empty;

        public string CrossSize { get; set; } = string.Empty;

        public RebarMeshSpacingMethodEnum LongitudinalSpacingMethod { get; set; }

        /// <summary>double items.</summary>
        public ArrayList LongitudinalDistances { get; set; } = new ArrayList();

        /// <summary>double items.</summary>
        public ArrayList CrossDistances { get; set; } = new ArrayList();

        public RebarMeshCrossBarLocationEnum CrossBarLocation { get; set; }

        public double LeftOverhangCross { get; set; }

        public double RightOverhangCross { get; set; }

        public double LeftOverhangLongitudinal { get; set; }

        public double RightOverhangLongitudinal { get; set; }

        public Point StartPoint { get; set; } = new Point();

        public Point EndPoint { get; set; } = new Point();

        public bool CutByFatherPartCuts { get; set; }

        /// <summary>
        /// Longitudinal bars (along StartPoint→EndPoint) across the polygon's extent at the first
        /// longitudinal distance, in the polygon's plane moved by FromPlaneOffset along its normal.
        /// </summary>
        internal override List<List<Point>> Bars()
        {
            var points = Polygon.Points.Cast<Point>().ToList();
            var bars = new List<List<Point>>();
            if (points.Count < 3)
            {
                return bars;
            }

            var normal = Axes.Normal(points);
            var u = new Vector(EndPoint - StartPoint).GetNormal();
            if (u.GetLength() < 1e-9)
            {
                u = new Vector(points[1] - points[0]).GetNormal();
            }

            var v = Vector.Cross(normal, u).GetNormal();
            var origin = points[0] + normal * FromPlaneOffset;
            var us = points.Select(p => Vector.Dot(new Vector(p - points[0]), u)).ToList();
            var vs = points.Select(p => Vector.Dot(new Vector(p - points[0]), v)).ToList();
            var spacing = LongitudinalDistances.Count > 0 ? Convert.ToDouble(LongitudinalDistances[0]) : 0.0;
            for (var w = vs.Min(); w <= vs.Max() + 1e-9; w += spacing > 0 ? spacing : double.PositiveInfinity)
            {
                bars.Add(new List<Point> { origin + u * us.Min() + v * w, origin + u * us.Max() + v * w });
            }

            return bars;
        }
    }
}
