namespace Ralnelix.Tek.Core.Converters
{
    #region References

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Geometry;
    using Ralnelix.Structural.ModelData.Helpers;
    using Ralnelix.Tek.Utilities;

    #endregion

    /// <summary>
    ///     The position converters.
    /// </summary>
    public static class PositionConverters
    {
        #region Constants

        /// <summary>
        ///     The tolerance.
        /// </summary>
        private static readonly double Tolerance = 0.0001;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     The is equal to.
        /// </summary>
        /// <param name="p1">
        ///     The p 1.
        /// </param>
        /// <param name="p2">
        ///     The p 2.
        /// </param>
        /// <param name="tolerance">
        ///     The tolerance.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public static bool IsEqualTo(
            this double p1,
            double p2,
            double tolerance = 1e-6)
        {
            // Compares against the supplied tolerance argument.
            return Math.Abs(p1 - p2) < tolerance;
        }

        /// <summary>
        ///     The is greater to.
        /// </summary>
        /// <param name="x">
        ///     The x.
        /// </param>
        /// <param name="y">
        ///     The y.
        /// </param>
        /// <param name="tolerance">
        ///     The tolerance.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public static bool IsGreaterThan(
            this double x,
            double y,
            double tolerance = 1e-6)
        {
            // True only when x exceeds y by more than the tolerance; a difference of exactly the
            // tolerance counts as not greater.
            return x > y && Math.Abs(x - y) > tolerance;
        }

        /// <summary>
        ///     The is greater or equal to.
        /// </summary>
        /// <param name="x">
        ///     The x.
        /// </param>
        /// <param name="y">
        ///     The y.
        /// </param>
        /// <param name="tolerance">
        ///     The tolerance.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public static bool IsGreaterOrEqual(this double x, double y, double tolerance = 1e-6)
        {
            // A difference of exactly the tolerance counts as equal, so this is the complement of
            // IsLessThan for the same tolerance.
            return x > y || Math.Abs(x - y) <= tolerance;
        }

        /// <summary>
        ///     The is less to.
        /// </summary>
        /// <param name="x">
        ///     The x.
        /// </param>
        /// <param name="y">
        ///     The y.
        /// </param>
        /// <param name="tolerance">
        ///     The tolerance.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public static bool IsLessThan(
            this double x,
            double y,
            double tolerance = 1e-6)
        {
            // True only when x is below y by more than the tolerance; with tolerance 0 this is a
            // plain strict comparison.
            return x < y && Math.Abs(x - y) > tolerance;
        }

        /// <summary>
        ///     The is less or equal to.
        /// </summary>
        /// <param name="x">
        ///     The x.
        /// </param>
        /// <param name="y">
        ///     The y.
        /// </param>
        /// <param name="tolerance">
        ///     The tolerance.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public static bool IsLesserOrEqual(this double x, double y, double tolerance = 1e-6)
        {
            // A difference of exactly the tolerance counts as equal, so this is the complement of
            // IsGreaterThan for the same tolerance.
            return x < y || Math.Abs(x - y) <= tolerance;
        }

        /// <summary>
        ///     The create or get node.
        /// </summary>
        /// <param name="analysisNode">
        ///     The analysis node.
        /// </param>
        /// <param name="project">
        ///     The project.
        /// </param>
        /// <param name="projectObject">
        ///     The project object.
        /// </param>
        /// <returns>
        ///     The <see cref="Node" />.
        /// </returns>
        public static Node CreateOrGetNode(this Tuple<double, double, double> analysisNode, Project project, ProjectObjectBase projectObject)
        {
            // Each coordinate is passed through ToTortetraLength before the lookup, so the node is
            // matched in analysis units, not model units.
            var x = analysisNode.Item1.ToTortetraLength();
            var y = analysisNode.Item2.ToTortetraLength();
            var z = analysisNode.Item3.ToTortetraLength();
            return CreateOrGetNode(project, x, y, z, projectObject);
        }

        /// <summary>
        /// Looks up only and never adds a node, so the result is null when NodeHelper.Get finds no
        /// match.
        /// </summary>
        public static Node GetNode(this Tuple<double, double, double> analysisNode, Project project)
        {
            var x = analysisNode.Item1.ToTortetraLength();
            var y = analysisNode.Item2.ToTortetraLength();
            var z = analysisNode.Item3.ToTortetraLength();
            return NodeHelper.Get(project, x, y, z);
        }
        /// <summary>
        ///     The is identical.
        /// </summary>
        /// <param name="point">
        ///     The point.
        /// </param>
        /// <param name="node">
        ///     The node.
        /// </param>
        /// <returns>
        ///     The <see cref="bool" />.
        /// </returns>
        public static bool IsIdentical(this Tekla.Structures.Geometry3d.Point point, Node node)
        {
            // The point is compared as given, without ToTortetraLength, so it must already be in the
            // same units as the node.
            return Math.Abs(point.X - node.X) < Tolerance && Math.Abs(point.Y - node.Y) < Tolerance
                   && Math.Abs(point.Z - node.Z) < Tolerance;
        }

        public static bool IsIdentical(this Tekla.Structures.Geometry3d.Point point, Tekla.Structures.Geometry3d.Point point2)
        {
            // Uses a fixed 0.01 per axis, which is far looser than the 0.0001 used for points
            // against nodes.
            return Math.Abs(point.X - point2.X) < 0.01 && Math.Abs(point.Y - point2.Y) < 0.01
                   && Math.Abs(point.Z - point2.Z) < 0.01;
        }

        public static bool IsVectorEquals(this Tekla.Structures.Geometry3d.Vector point, Tekla.Structures.Geometry3d.Vector point2)
        {
            // Compares absolute components, so opposite vectors count as equal: (1, 0, 0) matches
            // (-1, 0, 0).
            return Math.Abs(Math.Abs(point.X) - Math.Abs(point2.X)) < 0.01 && Math.Abs(Math.Abs(point.Y) - Math.Abs(point2.Y)) < 0.01
                   && Math.Abs(Math.Abs(point.Z) - Math.Abs(point2.Z)) < 0.01;
        }

        public static bool ComparePoints(this List<Node> nodesList, List<Tekla.Structures.Geometry3d.Point> points)
        {
            // An empty nodesList skips the count check, and the Aggregate below then returns true
            // for any points list.
            if (nodesList.Count > 0 && nodesList.Count != points.Count)
            {
                return false;
            }

            // Non-short-circuit & keeps scanning after the first miss; the result is true only if
            // every node has a matching point within 0.01.
            return nodesList.Aggregate(
                true, 
                (current, t) =>
                current
                & points.FirstOrDefault(
                    x =>
                    {
                        return x.IsIdentical(t);
                    }) != null);
        }

        /// <summary>
        /// Same rule as the node overload, with both lists holding model points.
        /// </summary>
        public static bool ComparePoints(this List<Tekla.Structures.Geometry3d.Point> pointList, List<Tekla.Structures.Geometry3d.Point> points)
        {
            // An empty pointList skips the count check, so any points list is accepted.
            if (pointList.Count > 0 && pointList.Count != points.Count)
            {
                return false;
            }

            // Every entry must have a match in points, but one point may match several entries, so
            // duplicates are not counted.
            return pointList.Aggregate(
                true,
                (current, t) =>
                current
                & points.FirstOrDefault(
                    x =>
                    {
                        return x.IsIdentical(t);
                    }) != null);
        }

        public static double FindDistance(this Node node, Point point)
        {
            return Geometrics.FindDistance(node.X, node.Y, node.Z, point.X, point.Y, point.Z);
        }

        public static double FindDistance(this Node node, Node node2)
        {
            return Geometrics.FindDistance(node.X, node.Y, node.Z, node2.X, node2.Y, node2.Z);
        }

        public static double FindDistance(this Tekla.Structures.Geometry3d.Point node, Tekla.Structures.Geometry3d.Point node2)
        {
            return Geometrics.FindDistance(node.X, node.Y, node.Z, node2.X, node2.Y, node2.Z);
        }

        /// <summary>
        /// Drops Z from both points whatever ignoreZ holds, so this is always the distance in the
        /// XY plane.
        /// </summary>
        public static double FindDistance(this Tekla.Structures.Geometry3d.Point node, Tekla.Structures.Geometry3d.Point node2, bool ignoreZ)
        {
            return Geometrics.FindDistance(node.X, node.Y, 0, node2.X, node2.Y, 0);
        }
        /// <summary>
        /// Adds a node only when none exists at x, y, z, then links projectObject to the node found
        /// or created.
        /// </summary>
        private static Node CreateOrGetNode(Project project, double x, double y, double z, ProjectObjectBase projectObject)
        {
            var node = NodeHelper.Get(project, x, y, z);
            if (node == null)
            {
                // The first node gets id 1 and a fixed name directly; later nodes come from
                // NodeHelper.AddNode.
                if (project.Nodes.Count == 0)
                {
                    project.Nodes.Add(new Node(1, "Node-0001", x, y, z));
                }
                else
                {
                    NodeHelper.AddNode(project, x, y, z);
                }
            }

            // Reread so that node refers to the instance held in project, including one added just
            // above.
            node = NodeHelper.Get(project, x, y, z);
            // Only the five listed types are linked; any other ProjectObjectBase is returned with
            // its node and nothing is added.
            if (projectObject is Member)
            {
                node.Members.Add((Member)projectObject);
            }
            else if (projectObject is Member2d)
            {
                node.Members2d.Add((Member2d)projectObject);
            }
            else if (projectObject is NodalSupport)
            {
                node.NodalSupports.Add((NodalSupport)projectObject);
            }
            else if (projectObject is RigidArm)
            {
                node.RigidArms.Add((RigidArm)projectObject);
            }
            else if (projectObject is Member2dGeometries)
            {
                node.Member2dOpenings.Add((Member2dGeometries)projectObject);
            }

            return node;
        }
        #endregion

        /// <summary>
        /// Converts the model point to analysis lengths before the shared lookup, so callers pass
        /// raw model coordinates.
        /// </summary>
        public static Node CreateOrGetNode(this Tekla.Structures.Geometry3d.Point point, Project project, ProjectObjectBase projectObject)
        {
            var x = point.X.ToTortetraLength();
            var y = point.Y.ToTortetraLength();
            var z = point.Z.ToTortetraLength();

            return CreateOrGetNode(project, x, y, z, projectObject);
        }

        /// <summary>
        /// Also converts with ToTortetraLength, so the X, Y and Z of this Point must be in model units
        /// too.
        /// </summary>
        public static Node CreateOrGetNode(this Point point, Project project, ProjectObjectBase projectObject)
        {
            var x = point.X.ToTortetraLength();
            var y = point.Y.ToTortetraLength();
            var z = point.Z.ToTortetraLength();

            return CreateOrGetNode(project, x, y, z, projectObject);
        }

        /// <summary>
        /// Copies coordinates without any unit conversion.
        /// </summary>
        public static Point ConvertToPoint(this Node node)
        {
            return new Point { X = node.X, Y = node.Y, Z = node.Z };
        }

        /// <summary>
        /// Converts each coordinate with ToTortetraLength, unlike the Node overload.
        /// </summary>
        public static Point ConvertToPoint(this Tekla.Structures.Geometry3d.Point point)
        {
            return new Point { X = point.X.ToTortetraLength(), Y = point.Y.ToTortetraLength(), Z = point.Z.ToTortetraLength() };
        }

        /// <summary>
        /// Only the coordinates are set on the new Node.
        /// </summary>
        public static Node ConvertToNode(this Point node)
        {
            return new Node { X = node.X, Y = node.Y, Z = node.Z };
        }

        /// <summary>
        /// Raises each coordinate to at least the node's value, one axis at a time: (1, 5, 2) with
        /// node (3, 4, 2) gives (3, 5, 2).
        /// </summary>
        public static Point AlignStart(
            this Tekla.Structures.Geometry3d.Point point,
            Node node)
        {
            var x = point.X.ToTortetraLength();
            var y = point.Y.ToTortetraLength();
            var z = point.Z.ToTortetraLength();
            // The axes are clamped separately, so the result need not lie on the line through the
            // point and the node.
            if (x < node.X)
            {
                x = node.X;
            }

            if (y < node.Y)
            {
                y = node.Y;
            }

            if (z < node.Z)
            {
                z = node.Z;
            }

            return new Point { X = x, Y = y, Z = z };
        }

        /// <summary>
        /// Lowers each coordinate to at most the node's value: (4, 1, 2) with node (3, 2, 2) gives
        /// (3, 1, 2).
        /// </summary>
        public static Point AlignEnd(
            this Tekla.Structures.Geometry3d.Point point,
            Node node)
        {
            var x = point.X.ToTortetraLength();
            var y = point.Y.ToTortetraLength();
            var z = point.Z.ToTortetraLength();

            if (x > node.X)
            {
                x = node.X;
            }

            if (y > node.Y)
            {
                y = node.Y;
            }

            if (z > node.Z)
            {
                z = node.Z;
            }
            return new Point { X = x, Y = y, Z = z };
        }

        /// <summary>
        /// Same clamp as the model-point overload, but with no unit conversion, so point and node
        /// must share units.
        /// </summary>
        public static Point AlignStart(this Point point, Node node)
        {
            var x = point.X;
            var y = point.Y;
            var z = point.Z;
            if (x < node.X)
            {
                x = node.X;
            }

            if (y < node.Y)
            {
                y = node.Y;
            }

            if (z < node.Z)
            {
                z = node.Z;
            }

            return new Point { X = x, Y = y, Z = z };
        }

        /// <summary>
        /// Same clamp as the model-point overload, but with no unit conversion.
        /// </summary>
        public static Point AlignEnd(this Point point, Node node)
        {
            var x = point.X;
            var y = point.Y;
            var z = point.Z;

            if (x > node.X)
            {
                x = node.X;
            }

            if (y > node.Y)
            {
                y = node.Y;
            }

            if (z > node.Z)
            {
                z = node.Z;
            }
            return new Point { X = x, Y = y, Z = z };
        }

    }
}
