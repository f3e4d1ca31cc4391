/*
 * Converts between a member's stored orientation and Tekla rotation settings, and classifies a
 * member's direction against the three coordinate planes. Direction tests build a Tekla line from
 * the member's two nodes and check it against fixed planes through the origin. The derived role
 * (secondary when the line is parallel to XZ or YZ but not to XY, primary otherwise) then selects
 * a per-shape rotation table. Those tables are read lazily from ProfileShapeRotations.txt into a
 * static list on first use, with a built-in table of FRONT 0, TOP 90, BACK 180 and BELOW 270
 * degrees as the fallback. GetRotationValue turns a rotation setting plus an offset into radians,
 * GetTeklaRotationOffset goes the other way from the member's LCS rotation, and
 * GetRotationQuadrant reduces either source to a quadrant index from 0 to 3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using static Tekla.Structures.Model.Position;

namespace Ralnelix.Tek.Core.Converters
{
    public static class RotationValueConverter
    {
        /// <summary>
        /// This default-constructed plane is the one the code uses wherever it needs the XY plane.
        /// </summary>
        private static readonly GeometricPlane XyPlane = new GeometricPlane();

        /// <summary>
        /// This plane passes through the origin with a Y normal, which makes it the XZ plane.
        /// </summary>
        private static readonly GeometricPlane XzPlane = new GeometricPlane(new Point(0, 0, 0), new Vector(0, 1, 0));

        /// <summary>
        /// This plane passes through the origin with an X normal, which makes it the YZ plane.
        /// </summary>
        private static readonly GeometricPlane YzPlane = new GeometricPlane(new Point(0, 0, 0), new Vector(1, 0, 0));

        /// <summary>
        /// These fallback degrees are returned when no loaded row matches a shape and role. The
        /// values step by 90, so a quadrant multiplied by 90 finds exactly one key.
        /// </summary>
        private static readonly Dictionary<RotationEnum, int> StandardRotationEnumTable = new Dictionary<RotationEnum, int>
        {
            {RotationEnum.FRONT, 0},
            {RotationEnum.TOP, 90},
            {RotationEnum.BACK, 180},
            {RotationEnum.BELOW, 270},
        };

        /// <summary>
        /// Holds the rows loaded from the rotation file; it is null until first use and is filled
        /// by LoadRotationTable.
        /// </summary>
        private static List<RotationTable> _rotationEnumTable;

        /// <summary>
        ///     Determines whether [is parallel to xy] [the specified member].
        /// </summary>
        /// <param name="member">The member.</param>
        /// <returns></returns>
        public static bool IsParallelToXy(this Member member)
        {
            // Only the direction from the start node to the end node matters for a parallel test,
            // not where the member sits.
            return Parallel.LineToPlane(new Line(member.StartNode.ConvertToTeklaPoint(), member.EndNode.ConvertToTeklaPoint()), XyPlane);
        }

        /// <summary>
        ///     Determines whether [is parallel to yz] [the specified member].
        /// </summary>
        /// <param name="member">The member.</param>
        /// <returns></returns>
        public static bool IsParallelToYz(this Member member)
        {
            // A member from (2,0,0) to (2,4,1) has no change in X, so its direction is
            // perpendicular to the X normal and the test returns true.
            return Parallel.LineToPlane(new Line(member.StartNode.ConvertToTeklaPoint(), member.EndNode.ConvertToTeklaPoint()), YzPlane);
        }

        /// <summary>
        ///     Determines whether the member is truly vertical.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <returns></returns>
        public static bool IsTrulyVertical(this Member member)
        {
            // X and Y must agree within 0.0001, while Z only has to differ by some nonzero amount.
            // A zero-length member is therefore not vertical, and this test does not use the plane
            // checks.
            return Math.Abs(member.StartNode.X - member.EndNode.X) < 0.0001
                   && Math.Abs(member.StartNode.Y - member.EndNode.Y) < 0.0001
                   && Math.Abs(member.EndNode.Z - member.StartNode.Z) > 0;
        }

        /// <summary>
        ///     Determines whether [is inclined] [the specified member].
        /// </summary>
        /// <param name="member">The member.</param>
        /// <returns></returns>
        public static bool IsInclined(this Member member)
        {
            var line = new Line(member.StartNode.ConvertToTeklaPoint(), member.EndNode.ConvertToTeklaPoint());
            var geometricPlanes = new List<GeometricPlane>
                                  {
                                      XyPlane,
                                      XzPlane,
                                      YzPlane
                                  };
            // A member is inclined only when it is parallel to none of the three planes, as with
            // (0,0,0) to (1,1,1). A member from (0,0,0) to (1,0,1) is parallel to the XZ plane and
            // so is not inclined.
            return geometricPlanes.All(x => !Parallel.LineToPlane(line, x));
        }

        /// <summary>
        ///     Converts to node to tekla point.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public static Point ConvertToTeklaPoint(this Node node)
        {
            // The node coordinates are copied as they are, with no unit conversion.
            return new Point(node.X, node.Y, node.Z);
        }

        /// <summary>
        ///     Gets the rotation value.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="rotationEnum">The rotation enum.</param>
        /// <param name="rotationOffsetValue">The rotation offset value.</param>
        /// <param name="profileShape">The profile shape.</param>
        /// <returns></returns>
        public static double GetRotationValue(this Member member
                                              ,RotationEnum rotationEnum
                                              ,double rotationOffsetValue
                                              ,ProfileShape profileShape)
        {
            // The offset arrives in degrees, and the table value is also converted from degrees,
            // so both are in radians before they are combined; for example, 90 becomes π/2.
            var rotationOffsetValueInRadians = rotationOffsetValue * (Math.PI / 180d);
            var memberRotationInRadians = member.GetBaseRotationValue(rotationEnum, profileShape);
            // When ShouldReverseNodes is true the offset is subtracted instead of added; for
            // example, a base of 0 with an offset of 90 gives π/2 normally and −π/2 when reversed.
            var rotationInRadians = member.ShouldReverseNodes()
                                         ? memberRotationInRadians - rotationOffsetValueInRadians
                                         : memberRotationInRadians + rotationOffsetValueInRadians;

            //For Concrete, the angle sections have a different structure. Subtracting 180 degrees(3.14 radians) on the member will make it look correct
            //in the output.
            if (member.CrossSection.Material.Type.Equals("Concrete"))
            {
                if (profileShape == ProfileShape.Angle || profileShape == ProfileShape.LGCrossSection)
                {
                    return rotationInRadians - Math.PI;
                }
            }
            else if (member.CrossSection.Material.Type.Equals("Steel") && member.Role == MemberRole.StructuralPrimary && !member.IsParallelToXy())
            {
                // Steel angles get the same half-turn only when the member's stored Role is
                // StructuralPrimary and the member is not parallel to XY. This uses the stored
                // Role, not the geometry-derived role used for the table lookup, and the material
                // string match is case-sensitive.
                if (profileShape == ProfileShape.Angle || profileShape == ProfileShape.LGCrossSection)
                {
                    return rotationInRadians - Math.PI;
                }
            }

            return rotationInRadians;
        }

        /// <summary>
        ///     Gets the base rotation value.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="rotationEnum">The rotation enum.</param>
        /// <param name="profileShape">The profile shape.</param>
        /// <returns></returns>
        public static double GetBaseRotationValue(this Member member, RotationEnum rotationEnum, ProfileShape profileShape)
        {
            // Reads the degrees from the table chosen for this member's derived role and shape,
            // then converts them to radians; a setting missing from that table throws
            // KeyNotFoundException.
            return RotationEnumTable(member, profileShape)[rotationEnum]*(Math.PI/180);
        }

        
        /// <summary>
        ///     Gets the tekla rotation offset.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="startNode">The start node.</param>
        /// <param name="endNode">The end node.</param>
        /// <param name="rotation">The rotation.</param>
        /// <param name="offset">The offset.</param>
        public static void GetTeklaRotationOffset(this Member member, Node startNode, Node endNode, out RotationEnum rotation, out double offset)
        {
            var rotationValue = member.LCSRotation;
            // LCS rotation is in radians. It is converted to degrees, rounded to one decimal to
            // absorb floating error, and reduced with %, which in C# keeps the sign, so −390°
            // becomes −30°.
            var rotationValueInDegrees = (Math.Round(rotationValue / (Math.PI / 180), 1, MidpointRounding.AwayFromZero)) % 360;
            if (rotationValue < 0)
            {
                // Negative angles are moved into the positive range, so −30° becomes 330°.
                rotationValueInDegrees = 360 - Math.Abs(rotationValueInDegrees);
            }

            // Gives a one-based quadrant: angles from 0 to just under 90 give 1, angles from 90 to
            // under 180 give 2, and so on. For example, 30° gives 1 and 270° gives 4.
            int wholeRotation = (int)Math.Floor((Math.Abs(rotationValueInDegrees) / 90)) + 1;

            // The offset is the distance from the angle up to the next multiple of 90, so 30°
            // gives 60 and exactly 90° gives 90. It is negated unless ShouldReverseNodes is true,
            // so 30° normally yields −60.
            offset = 90d - rotationValueInDegrees % 90;
            if (!member.ShouldReverseNodes())
            {
                offset = offset * -1;
            }

            var rotationEnumTable = RotationEnumTable(member, member.CrossSection.ProfileShape);
            // The quadrant modulo 4, multiplied by 90, selects the setting with matching degrees;
            // for example, 30° gives 90, which is TOP in the standard table. Angle sections whose
            // FEM section name contains "L- g" use the LG table instead, where 90 is FRONT. If no
            // entry has that value, FirstOrDefault yields the enum's default value.
            rotation = member.CrossSection.ProfileShape == ProfileShape.Angle
                       && !string.IsNullOrEmpty(member.CrossSection.FEMSectionName)
                       && member.CrossSection.FEMSectionName.Contains("L- g")
                           ? GetLGCrossSectionRotationTable().FirstOrDefault(x => x.Value == wholeRotation % 4 * 90).Key
                           : rotationEnumTable.FirstOrDefault(x => x.Value == (wholeRotation % 4) * 90).Key;
        }

        /// <summary>
        /// This table is built fresh on each call. Every setting sits one quarter turn above its
        /// standard value, modulo 360; for example, FRONT is 90 instead of 0, and BELOW wraps from
        /// 270 to 0.
        /// </summary>
        private static Dictionary<RotationEnum, int> GetLGCrossSectionRotationTable()
        {
            return new Dictionary<RotationEnum, int>
                   {
                       {RotationEnum.BACK, 270},
                       {RotationEnum.TOP, 180},
                       {RotationEnum.FRONT, 90},
                       {RotationEnum.BELOW, 0}
                   };
        }




        /// <summary>
        ///     Gets the rotation quadrant which is important in SDNF yz-axis export.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="position">The position.</param>
        /// <param name="tortetraRotation">The TORTETRA rotation.</param>
        /// <returns></returns>
        public static int GetRotationQuadrant(this Member member, Position position, TortetraRotation tortetraRotation)
        {
            int rotationQuadrant;
            // Without a position, the quadrant comes from the LCS rotation alone: divide by 90,
            // truncate toward zero, then add one. For example, 100° gives 2 and −100° gives 0.
            if (position == null)
            {
                // Rounding to fix floating point rounding issues. This shouldn't give us any problem.
                var rotationValueInDegrees = Math.Round(member.LCSRotation / (Math.PI / 180), 1, MidpointRounding.AwayFromZero);
                rotationQuadrant = (int)(rotationValueInDegrees < 0
                                             ? Math.Ceiling(rotationValueInDegrees / 90)
                                             : Math.Floor(rotationValueInDegrees / 90)) + 1;
            }
            else
            {
                // Get the rotation value.
                double rotationValue = RotationEnumTable(member, member.CrossSection.ProfileShape)[position.Rotation];
                var rotationValueInDegrees = Math.Round(member.LCSRotation / (Math.PI / 180), 1, MidpointRounding.AwayFromZero);
                // With a position, the table degrees for its rotation are used, unless the
                // rotation is YZMinus and the member's own LCS angle is larger, in which case that
                // angle is used. No one is added on this path, so a table value of 90 gives 1.
                if (rotationValueInDegrees > rotationValue && tortetraRotation == TortetraRotation.YZMinus)
                {
                    rotationValue = rotationValueInDegrees;
                }

                rotationQuadrant = (int)(rotationValue < 0 ? Math.Ceiling(rotationValue / 90) : Math.Floor(rotationValue / 90));
            }

            // % keeps the sign, so the absolute value maps both directions into 0 to 3; for
            // example, −5 gives 1 and 6 gives 2.
            return Math.Abs(rotationQuadrant % 4);
        }

        /// <summary>
        ///     Gets the member role based on its dimension.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <returns></returns>
        public static MemberRole GetRoleBasedOnDimension(this Member member)
        {
            // The result is secondary only when the line is parallel to XZ or YZ but not to XY.
            // Members parallel to XY, and members inclined to all three planes, are primary.
            return !member.IsParallelToXy() && !member.IsInclined() ? MemberRole.StructuralSecondary : MemberRole.StructuralPrimary;
        }

        private static Dictionary<RotationEnum, int> RotationEnumTable(Member member, ProfileShape profileShape)
        {
            // The table loads on first use; an empty list also triggers a reload, so a file with
            // no lines is read again on every call.
            if (_rotationEnumTable == null || !_rotationEnumTable.Any())
            {
                LoadRotationTable();
            }

            // The role here comes from the member's geometry, not from member.Role.
            var memberRole = member.GetRoleBasedOnDimension();
            // If no row exists for this shape and derived role, the standard table is used.
            if (_rotationEnumTable == null || !_rotationEnumTable.Any(x => x.ProfileShape == profileShape && x.Role == memberRole))
            {
                return StandardRotationEnumTable;
            }

            // Among the matching rows, one whose material equals the member's material type,
            // ignoring case, is preferred. Otherwise the first row for the shape and role is used
            // regardless of material, and duplicate rows resolve to the first one in file order.
            var rotationTable = _rotationEnumTable.FirstOrDefault(x => x.ProfileShape == profileShape
                                                                       && x.Role == memberRole
                                                                       && x.MaterialType.Equals(member.CrossSection.Material.Type, StringComparison.OrdinalIgnoreCase))?.Table;
            
            if (rotationTable == null)
            {
                var item = _rotationEnumTable.FirstOrDefault(x => x.ProfileShape == profileShape && x.Role == memberRole);

                if (item == null)
                {
                    return null;
                }

                rotationTable = item.Table;
            }

            return rotationTable;
        }

        private class RotationTable
        {
            public ProfileShape ProfileShape { get; set; }

            public MemberRole Role { get; set; }

            public string MaterialType { get; set; }

            public Dictionary<RotationEnum, int> Table { get; set; }
        }

        private static void LoadRotationTable()
        {
            // Each line holds a shape, a role, four degree values and an optional seventh material
            // field, for example "Angle, StructuralPrimary, 90, 180, 270, 0". A missing file, or a
            // field that fails to parse, throws.
            var lines = File.ReadAllLines(Path.Combine(GetAlignmentsFolderPath(), "ProfileShapeRotations.txt"));
            _rotationEnumTable = new List<RotationTable>();
            foreach (var line in lines)
            {
                // Fields are trimmed so that spaces after commas do not break Enum.Parse or
                // int.Parse.
                var parts = line.Split(',').Select(x => x.Trim()).ToList();
                var profileShape = (ProfileShape)Enum.Parse(typeof(ProfileShape), parts[0], true);
                var memberRole = (MemberRole)Enum.Parse(typeof(MemberRole), parts[1], true);
                MaterialType materialType = MaterialType.Steel;
                // Rows with any field count other than seven keep the Steel default.
                if (parts.Count == 7)
                {
                    materialType = (MaterialType)Enum.Parse(typeof(MaterialType), parts[6], true);
                }
                
                int i = 0;
                // Fields three to six become keys 0 to 3, cast to RotationEnum in column order;
                // the captured i increments once per element as ToDictionary runs.
                var rotationTable = parts.Skip(2).Take(4).ToList().ToDictionary(x => (RotationEnum) i++, int.Parse);
                _rotationEnumTable.Add(new RotationTable()
                                       {
                                           ProfileShape = profileShape,
                                           Role = memberRole,
                                           Table = rotationTable,
                                           MaterialType = materialType.OwnName()
                                       });
            }
        }

        private static string GetAlignmentsFolderPath()
        {
            // The rotation file lives in an Alignments folder under the mapping-files base path.
            return Path.Combine(Locations.GetMappingFilesBasePath(), "Alignments");
        }
    }
}
