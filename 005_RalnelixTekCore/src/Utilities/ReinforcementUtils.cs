using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace Ralnelix.Tek.Core.Utilities
{
    using Ralnelix.Tek.Utilities;

    /// <summary>
    /// Geometry helpers for placing reinforcement in a host part.
    /// </summary>
    public static class ReinforcementUtils
    {
        /// <summary>
        /// Unit vector from the beam's start point to its end point.
        /// </summary>
        public static Vector GetDrivingVector(Beam beam)
        {
            return GetDrivingVector(beam.StartPoint, beam.EndPoint);
        }

        /// <summary>
        /// Unit vector from the group's start point to its end point; null when they coincide.
        /// </summary>
        public static Vector GetDrivingVector(BaseRebarGroup rebarGroup)
        {
            if (rebarGroup.StartPoint == null || rebarGroup.EndPoint == null)
            {
                return null;
            }

            var vector = GetDrivingVector(rebarGroup.StartPoint, rebarGroup.EndPoint);
            return vector.GetLength() > 0 ? vector : null;
        }

        /// <summary>
        /// Unit vector from start to end (zero when they coincide).
        /// </summary>
        public static Vector GetDrivingVector(Point start, Point end)
        {
            return new Vector(end - start).GetNormal();
        }

        /// <summary>
        /// The point moved by distance along direction (direction need not be a unit vector).
        /// </summary>
        public static Point OffsetPoint(Point point, Point direction, double distance)
        {
            return point + new Vector(direction).GetNormal() * distance;
        }

        /// <summary>
        /// The outline of the beam's start face (global coordinates): the vertices of the face of
        /// its solid that looks back along the beam.
        /// </summary>
        public static IEnumerable<Point> GetVertices(Beam beam)
        {
            var drivingVector = GetDrivingVector(beam);
            var faces = beam.GetSolid().GetFaceEnumerator();
            while (faces.MoveNext())
            {
                var face = faces.Current;
                if (Vector.Dot(face.Normal.GetNormal(), drivingVector) < -1 + 1e-6)
                {
                    var vertices = new List<Point>();
                    var loops = face.GetLoopEnumerator();
                    if (loops.MoveNext())
                    {
                        var vertexEnumerator = loops.Current.GetVertexEnumerator();
                        while (vertexEnumerator.MoveNext())
                        {
                            vertices.Add(vertexEnumerator.Current);
                        }
                    }

                    return vertices;
                }
            }

            return new List<Point>();
        }

        /// <summary>
        /// Distance (analysis program units) from the section's centre to the beam's reference
        /// line, across (h) and up (v): half the section's width for a LEFT/RIGHT plane, half its
        /// height for a FRONT/BEHIND depth, plus the part's plane and depth offsets.
        /// </summary>
        public static void LoadAlignmentAdjustmentsForBeam(Beam beam, Member member, out double hAdj, out double vAdj)
        {
            var width = GetParameter(member.CrossSection, "B");
            var height = GetParameter(member.CrossSection, "H");
            var position = beam.Position;

            hAdj = position.Plane == Position.PlaneEnum.LEFT ? width / 2
                : position.Plane == Position.PlaneEnum.RIGHT ? -width / 2 : 0.0;
            vAdj = position.Depth == Position.DepthEnum.FRONT ? height / 2
                : position.Depth == Position.DepthEnum.BEHIND ? -height / 2 : 0.0;

            hAdj += position.PlaneOffset.ToTortetraLength();
            vAdj += position.DepthOffset.ToTortetraLength();
        }

        /// <summary>
        /// Moves section coordinates measured from the centroid to coordinates measured from the
        /// centre of the section's bounding box (they differ for T and L sections only).
        /// </summary>
        public static void CentroidAdjustments(Beam beam, Member member, ref List<double> xBeg, ref List<double> xEnd,
            ref List<double> yBeg, ref List<double> yEnd, ref List<double> zBeg, ref List<double> zEnd)
        {
            var crossSection = member.CrossSection;
            double cx, cy;
            if (crossSection.ProfileShape == ProfileShape.TShape)
            {
                CrossSectionPropertyCalculators.GetCentroidsOfTShape(crossSection, out cx, out cy);
            }
            else if (crossSection.ProfileShape == ProfileShape.LShape || crossSection.ProfileShape == ProfileShape.InvertedLShape)
            {
                CrossSectionPropertyCalculators.GetCentroidsOfLShape(crossSection, out cx, out cy);
            }
            else
            {
                return;
            }

            var dy = cx - GetParameter(crossSection, "B") / 2;
            var dz = cy - GetParameter(crossSection, "H") / 2;
            if (double.IsNaN(dy) || double.IsNaN(dz))
            {
                return;
            }

            yBeg = yBeg.Select(x => x + dy).ToList();
            yEnd = yEnd.Select(x => x + dy).ToList();
            zBeg = zBeg.Select(x => x + dz).ToList();
            zEnd = zEnd.Select(x => x + dz).ToList();
        }

        private static double GetParameter(CrossSection crossSection, string name)
        {
            var parameter = crossSection?.Parameters?.Values.Cast<ModelDataParameter>()
                .FirstOrDefault(x => x.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            return parameter == null ? 0.0 : Convert.ToDouble(parameter.ParameterValue);
        }
    }
}
