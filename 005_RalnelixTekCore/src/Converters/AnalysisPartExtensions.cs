using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;

namespace Ralnelix.Tek.Core.Converters
{
    /// <summary>
    /// Provides extension facilities for <see cref="AnalysisPart"/>.
    /// </summary>
    public static class AnalysisPartExtensions
    {
        /// <summary>
        /// Finds whether the reference line of the selected part is different from center 
        /// for analysis.
        /// </summary>
        public static bool IsReferenceLineIsDifferentFor1D(this AnalysisPart part, AnalysisModel analysisModel)
        {
            var prop = part.AnalysisPartPositionProperties;

            // A null model passes this check, so only the part's own axis location decides the
            // result.
            if (analysisModel?.MemberAxislocation == AnalysisModel.AxisLocationEnum.Center ||
                analysisModel?.MemberAxislocation == AnalysisModel.AxisLocationEnum.Undefined)
                return false;

            if (prop.AxisLocation == AnalysisPartPositionProperties.AxisLocationEnum.Center ||
                prop.AxisLocation == AnalysisPartPositionProperties.AxisLocationEnum.Undefined)
                return false;

            return true;
        }

        /// <summary>
        /// Finds whether the reference line of the selected part is different from center 
        /// for analysis. It does not check Analysis Model, since MemberAxislocation does 
        /// not apply to 2D analysis modles.
        /// </summary>
        public static bool IsReferenceLineIsDifferentFor2D(this AnalysisPart part, AnalysisModel analysisModel)
        {
            var prop = part.AnalysisPartPositionProperties;

            if (prop.AxisLocation == AnalysisPartPositionProperties.AxisLocationEnum.Center ||
                prop.AxisLocation == AnalysisPartPositionProperties.AxisLocationEnum.Undefined)
                return false;

            return true;
        }

        /// <summary>
        /// Finds the nodes of beam part.
        /// </summary>
        /// <param name="part">Analysis part to get the nodes from</param>
        /// <returns>List of <see cref="Node"/>.</returns>
        public static List<Node> GetNodesOfBeam(this AnalysisPart part, Project project, Member member)
        {
            var nodeList = new List<Node>();
            // Bars are walked in label order so the node list follows the bar chain; a node shared
            // by two adjacent bars is added only once.
            var myList = part.AnalysisBars.OrderBy(x => x.Label.Number);

            foreach (var item in myList)
            {
                var nodes = item.Positions;
                int numNodes = nodes.Count;
                for (int i = 0; i < numNodes; i++)
                {
                    var node = PositionConverters.CreateOrGetNode(nodes[i].Node.GetXyzTuple(), project, member);
                    if (!nodeList.Contains(node))
                    {
                        nodeList.Add(node);
                    }
                }
            }

            // The reversal runs after deduplication, so the order flips but the node count stays
            // the same.
            if (member.ShouldReverseNodes())
            {
                nodeList.Reverse();
            }

            return nodeList;
        }

        /// <summary>
        /// Unlike the overload above, this keeps duplicate positions: two bars meeting at one node
        /// give that point twice.
        /// </summary>
        public static List<Point> GetNodesOfBeam(this AnalysisPart part)
        {
            var nodeList = new List<Point>();
            var myList = part.AnalysisBars.OrderBy(x => x.Label.Number);

            foreach (var item in myList)
            {
                var nodes = item.Positions;
                int numNodes = nodes.Count;
                for (int i = 0; i < numNodes; i++)
                {
                    nodeList.Add(new Point(nodes[i].Node.Position.X, nodes[i].Node.Position.Y, nodes[i].Node.Position.Z));
                }
            }

            return nodeList;
        }


        /// <summary>
        /// Gets the nodes of curved beam at three points: start, middle and end.
        /// </summary>
        /// <param name="part">AnalysisPart that nodes will be taken from.</param>
        /// <param name="project">Project that nodes belongs to.</param>
        /// <param name="member">Member that nodes belongs to.</param>
        /// <returns>List of Nodes.</returns>
        public static List<Node> GetNodesOfCurvedBeam(this AnalysisPart part, Project project, Member member)
        {
            var nodeList = new List<Node>();

            // Each bar yields start, arc midpoint and end, and shared nodes between bars are
            // merged below.
            foreach (AnalysisBar analysisBar in part.AnalysisBars.OrderBy(x => x.Label.Number))
            {
                double r = analysisBar.Curvature.Radius;
                Vector u = analysisBar.Curvature.RadiusDirection;
                Vector nodeStart = analysisBar.Positions.First().Node.Position;
                Vector nodeEnd = analysisBar.Positions.Last().Node.Position;
                Tuple<double, double, double> tuple = Geometrics.FindPointAtDistance(nodeStart.X, nodeStart.Y, nodeStart.Z, nodeEnd.X, nodeEnd.Y, nodeEnd.Z, 0.5d);
                Vector nodeMid = new Vector(tuple.Item1, tuple.Item2, tuple.Item3);
                double halfChord = PositionConverters.FindDistance(nodeStart, nodeEnd) / 2.0d;
                // Sagitta of the arc: r minus sqrt(r² − halfChord²). For r = 5 and half-chord 3
                // this gives 5 − 4 = 1, so the chord midpoint is moved 1 along the radius
                // direction. If the half-chord exceeds r, Sqrt returns NaN, the test below fails
                // and the full radius is used.
                double yHelp = Math.Sqrt(Math.Pow(r, 2.0d) - Math.Pow(halfChord, 2.0d));
                double sagitta = yHelp > 0 ? r - yHelp : r;
                // Each near-zero component of the radius direction leaves that coordinate at the
                // chord midpoint.
                double midX = Math.Abs(u.X) < 0.0001 ? nodeMid.X : nodeMid.X + (u.X * sagitta);
                double midY = Math.Abs(u.Y) < 0.0001 ? nodeMid.Y : nodeMid.Y + (u.Y * sagitta);
                double midZ = Math.Abs(u.Z) < 0.0001 ? nodeMid.Z : nodeMid.Z + (u.Z * sagitta);

                //temporary array so that I dont repeat the foreach
                var nodeAtThreePoints = new List<Vector> {
                    nodeStart,
                    new Vector(midX, midY, midZ),
                    nodeEnd
                };

                foreach (Node node in nodeAtThreePoints.Select(
                    n => PositionConverters.CreateOrGetNode(n, project, member)))
                {
                    if (!nodeList.Contains(node))
                    {
                        nodeList.Add(node);
                    }
                }
            }

            if (member.ShouldReverseNodes())
            {
                nodeList.Reverse();
            }

            return nodeList;
        }
    }
}
