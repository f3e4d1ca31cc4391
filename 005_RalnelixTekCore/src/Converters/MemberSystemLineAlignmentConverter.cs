/*
 * Translates member system-line alignment between Tortetra members and Tekla positions and
 * analysis axis locations, in both directions. Reference-axis cases are resolved through
 * comma-separated table files, read from an Alignments folder on every call and picked by the
 * member's rotation quadrant and by whether its nodes are reversed. Analysis-line cases go through
 * per-profile resource strings indexed by the same quadrant. Export methods turn a Tekla position
 * into a Tortetra alignment plus plane and depth offsets, GetAxisPosition goes the other way using
 * the import tables, and 2D members use the small enum maps, with eccentricities signed by a RIGHT
 * plane or a BEHIND depth.
 */
namespace Ralnelix.Tek.Core.Converters
{
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Enums;
    using Ralnelix.Structural.ModelData.Helpers;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Tek.Utilities;

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using TeklaModel = Tekla.Structures.Model;

    using TeklaAnalysis = Tekla.Structures.Analysis;
    using TeklaAnalysisModel = Tekla.Structures.Analysis.AnalysisModel;

    using TeklaPartPositionProperties = Tekla.Structures.Analysis.AnalysisPartPositionProperties;

    /// <summary>
    /// Class to convert system line alignments between Tortetra and Tekla.
    /// </summary>
    public static class MemberSystemLineAlignmentConverter
    {
        /// <summary>
        /// Resource strings keyed by rotation quadrant 0 to 3, in the same numbering the
        /// Table{n}.txt files use.
        /// </summary>
        public static Dictionary<int, string> MemberSystemLineAlignmentsDictionary = new Dictionary<int, string>
                                       {
                                           { 0, Resource1.Table0 },
                                           { 1, Resource1.Table1 },
                                           { 2, Resource1.Table2 },
                                           { 3, Resource1.Table3 },
                                       };

        /// <summary>
        /// Quadrant-keyed resources whose underscore names parallel the "_" file prefix that
        /// GetAlignmentTable adds when ShouldReverseNodes is true.
        /// </summary>
        public static Dictionary<int, string> MemberSystemLineAlignmentsInvertedDictionary = new Dictionary<int, string>
                                       {
                                           { 0, Resource1._Table0 },
                                           { 1, Resource1._Table1 },
                                           { 2, Resource1._Table2 },
                                           { 3, Resource1._Table3 },
                                       };

        /// <summary>
        /// Quadrant-keyed import resources, numbered like the ImportTable{n}.txt files read by
        /// GetAlignmentTableForImport.
        /// </summary>
        public static Dictionary<int, string> MemberSystemLineAlignmentsImportDictionary = new Dictionary<int, string>
                                       {
                                           { 0, Resource1.ImportTable0 },
                                           { 1, Resource1.ImportTable1 },
                                           { 2, Resource1.ImportTable2 },
                                           { 3, Resource1.ImportTable3 },
                                       };

        /// <summary>
        /// Underscore-named import resources for quadrants 0 to 3, parallel to the
        /// "_ImportTable{n}.txt" file names.
        /// </summary>
        public static Dictionary<int, string> MemberSystemLineAlignmentsInvertedImportDictionary = new Dictionary<int, string>
                                       {
                                           { 0, Resource1._ImportTable0 },
                                           { 1, Resource1._ImportTable1 },
                                           { 2, Resource1._ImportTable2 },
                                           { 3, Resource1._ImportTable3 },
                                       };

        /// <summary>
        /// For each listed profile shape, four multi-line resource texts indexed by quadrant.
        /// GetMemberSystemAlignmentTableForAnalyticalLine returns one of them, and its lines are
        /// read as "axisLocation, alignment" pairs. For example, a CType in quadrant 1 selects
        /// VerticalFlip. An LType uses HorizontalFlip in every quadrant.
        /// </summary>
        public static Dictionary<ProfileShape, List<string>> AnalysisLineAlignmentResources =
            new Dictionary<ProfileShape, List<string>>
                {
                    { ProfileShape.CType, new List<string> { Resource1.HorizontalFlip, Resource1.VerticalFlip, Resource1.HorizontalFlip, Resource1.VerticalFlip } },
                    { ProfileShape.LType, new List<string> { Resource1.HorizontalFlip, Resource1.HorizontalFlip, Resource1.HorizontalFlip, Resource1.HorizontalFlip } },
                    { ProfileShape.IType, new List<string> { Resource1.VerticalFlip, Resource1.VerticalFlip, Resource1.VerticalFlip, Resource1.VerticalFlip } },
                    { ProfileShape.TType, new List<string> { Resource1.HorizontalFlip, Resource1.HorizontalFlip, Resource1.HorizontalFlip, Resource1.HorizontalFlip } },
                    { ProfileShape.ZType, new List<string> { Resource1.HorizontalFlip, Resource1.VerticalFlip, Resource1.HorizontalFlip, Resource1.VerticalFlip } },
                };

        /// <summary>
        /// Same layout as AnalysisLineAlignmentResources, but chosen when the member's nodes are
        /// reversed.
        /// </summary>
        public static Dictionary<ProfileShape, List<string>> AnalysisLineAlignmentInvertedResources =
            new Dictionary<ProfileShape, List<string>>
                {
                    { ProfileShape.CType, new List<string> { Resource1._HorizontalFlip, Resource1._VerticalFlip, Resource1._HorizontalFlip, Resource1._VerticalFlip } },
                    { ProfileShape.LType, new List<string> { Resource1._HorizontalFlip, Resource1._HorizontalFlip, Resource1._HorizontalFlip, Resource1._HorizontalFlip } },
                    { ProfileShape.IType, new List<string> { Resource1._VerticalFlip, Resource1._VerticalFlip, Resource1._VerticalFlip, Resource1._VerticalFlip } },
                    { ProfileShape.TType, new List<string> { Resource1._HorizontalFlip, Resource1._HorizontalFlip, Resource1._HorizontalFlip, Resource1._HorizontalFlip } },
                    { ProfileShape.ZType, new List<string> { Resource1._HorizontalFlip, Resource1._VerticalFlip, Resource1._HorizontalFlip, Resource1._VerticalFlip } },
                };

        /// <summary>
        /// Maps a Tekla analysis axis location to a 2D alignment when the reference axis is not in
        /// use. An axis location missing from this map makes the indexer in GetMember2DAlignment
        /// throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<TeklaPartPositionProperties.AxisLocationEnum, Member2dAlignment> Member2DSystemAlignmentForAxisLocation = new Dictionary<TeklaPartPositionProperties.AxisLocationEnum, Member2dAlignment>()
                                            {
                                                { TeklaPartPositionProperties.AxisLocationEnum.LowerLeft, Member2dAlignment.Middle },
                                                { TeklaPartPositionProperties.AxisLocationEnum.LowerRight, Member2dAlignment.BottomLeft },
                                                { TeklaPartPositionProperties.AxisLocationEnum.UpperMiddle, Member2dAlignment.BottomRight },
                                                { TeklaPartPositionProperties.AxisLocationEnum.UpperLeft, Member2dAlignment.BottomLeft },
                                                { TeklaPartPositionProperties.AxisLocationEnum.UpperRight, Member2dAlignment.Middle },
                                                { TeklaPartPositionProperties.AxisLocationEnum.LowerMiddle, Member2dAlignment.Middle },
                                                { TeklaPartPositionProperties.AxisLocationEnum.Middle, Member2dAlignment.Middle },
                                            };

        /// <summary>
        /// Two-way map between Tekla plane values and 2D alignments. GetMember2DAlignment reads it
        /// forward, and GetPlaneEnum searches it by value. Its three values are distinct, so the
        /// reverse lookup is unambiguous.
        /// </summary>
        public static Dictionary<TeklaModel.Position.PlaneEnum, Member2dAlignment> PlaneMappingsFor2D = new Dictionary<TeklaModel.Position.PlaneEnum, Member2dAlignment>
                                   {
                                       { TeklaModel.Position.PlaneEnum.MIDDLE, Member2dAlignment.Middle },
                                       { TeklaModel.Position.PlaneEnum.LEFT, Member2dAlignment.BottomLeft },
                                       { TeklaModel.Position.PlaneEnum.RIGHT, Member2dAlignment.BottomRight },
                                   };

        /// <summary>
        /// Two-way map between Tekla depth values and 2D alignments, used forward by
        /// GetMember2DAlignment and in reverse by GetDepthEnum.
        /// </summary>
        public static Dictionary<TeklaModel.Position.DepthEnum, Member2dAlignment> DepthMappingsFor2D = new Dictionary<TeklaModel.Position.DepthEnum, Member2dAlignment>
                                   {
                                       { TeklaModel.Position.DepthEnum.MIDDLE, Member2dAlignment.Middle },
                                       { TeklaModel.Position.DepthEnum.FRONT, Member2dAlignment.BottomLeft },
                                       { TeklaModel.Position.DepthEnum.BEHIND, Member2dAlignment.BottomRight },
                                   };

        /// <summary>
        /// One parsed row of an alignment table file, with six comma-separated fields in this
        /// order: role, plane, depth, alignment, plane offset factor and depth offset factor. Role,
        /// plane, depth and alignment stay as text and are compared case-insensitively with enum
        /// names.
        /// </summary>
        public class ReferenceAlignmentTable
        {
            public string Role { get; set; }

            public string Plane { get; set; }

            public string Depth { get; set; }

            public string Alignment { get; set; }

            /// <summary>
            /// Multiplier applied to an offset. On export it scales the Tekla offset, and on import
            /// it scales the member's Ey or Ez.
            /// </summary>
            public double PlaneOffset { get; set; }

            public double DepthOffset { get; set; }

            public ReferenceAlignmentTable()
            {
            }
        }

        /// <summary>
        /// Chooses the Tortetra alignment for a Tekla position. A model-axis analysis gives
        /// UpperMiddle, a reference axis in either enum gives a table-file lookup by role, plane
        /// and depth, and any other axis location gives a lookup in the per-profile analysis-line
        /// resources.
        /// </summary>
        public static MemberSystemLineAlignment GetMemberSystemAlignment(this Member member, TeklaModel.Position position, TeklaPartPositionProperties.AxisLocationEnum axisLocation, TeklaAnalysisModel.AxisLocationEnum modelAxisLocation, TortetraRotation tortetraRotation)
        {
            // The model-axis check comes first, so it wins even when the part's own axis location
            // is a reference axis.
            if (modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ModelAxis)
            {
                return MemberSystemLineAlignment.UpperMiddle;
            }

            MemberRole role = member.GetRoleBasedOnDimension();
            // A reference axis named in either the part properties or the analysis model is enough
            // to use the table files.
            if (axisLocation == TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.BasedOnReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.BasedOnReferenceAxis)
            {
                return ReadMemberSystemLineAlignmentForReferenceAxis(member, position, role, tortetraRotation);
            }

            // Reached only for analysis-line axis locations, where the position's plane and depth
            // do not select the row.
            return ReadMemberSystemLineAlignmentForAnalysisLine(member, position, axisLocation, tortetraRotation);
        }

        /// <summary>
        /// Import direction: finds the row in the import table whose role and alignment match the
        /// member, then gives Tekla plane and depth as integer enum values, and ey and ez as offset
        /// factors times the member's eccentricities converted to Tekla length.
        /// </summary>
        public static void GetAxisPosition(this Member member, out int plane, out int depth, out double ey, out double ez)
        {
            // All four outputs start at zero, so a member with no matching row keeps plane 0,
            // depth 0 and no offsets.
            plane = 0;
            depth = 0;
            ey = 0;
            ez = 0;
            MemberRole role = member.GetRoleBasedOnDimension();
            // With a null position the quadrant depends on the member alone, clockwise, and it
            // picks the ImportTable file.
            int quadrant = member.GetRotationQuadrant(null, TortetraRotation.Clockwise);
            // A row matches on role name and on the member's SystemLineAlignment name, ignoring
            // case. Plane and depth are results here, not keys.
            Func<ReferenceAlignmentTable, bool> predicate = x => x.Role.Equals(role.OwnName(), StringComparison.OrdinalIgnoreCase) && x.Alignment.Equals(member.SystemLineAlignment.OwnName(), StringComparison.OrdinalIgnoreCase);

            // Only the first matching row is used if a table repeats a role and alignment pair.
            var table = GetAlignmentTableForImport(member, quadrant).Where(predicate).FirstOrDefault();

            if (table == null)
            {
                return;
            }

            // Enum.Parse with ignoreCase set throws if the row's text is not a PlaneEnum or
            // DepthEnum member name.
            plane = (int)Enum.Parse(typeof(TeklaModel.Position.PlaneEnum), table.Plane, true);
            depth = (int)Enum.Parse(typeof(TeklaModel.Position.DepthEnum), table.Depth, true);

            // Quadrants 1 and 3 turn the section a quarter turn, so the member's local Ey and Ez
            // swap roles against Tekla's plane and depth.
            var isOdd = quadrant % 2 != 0;
            // Example: in quadrant 1, with a row PlaneOffset of -1 and member.Ez converting to 50,
            // ey becomes -50. In quadrant 0 the same row scales Ey instead.
            ey = table.PlaneOffset * (isOdd ? member.Ez.ToTeklaLength() : member.Ey.ToTeklaLength());
            ez = table.DepthOffset * (isOdd ? member.Ey.ToTeklaLength() : member.Ez.ToTeklaLength());
        }

        /// <summary>
        /// Finds the Tekla axis location that produces the member's current alignment, by
        /// reverse-reading the analysis-line resource for the member's clockwise quadrant with no
        /// position.
        /// </summary>
        public static TeklaPartPositionProperties.AxisLocationEnum GetAxisLocationEnum(this Member member)
        {
            // Each resource line must have at least two comma-separated fields, or splitValues[1]
            // throws.
            foreach (string resourceString in MemberSystemLineAlignmentConverter.GetMemberSystemAlignmentTableForAnalyticalLine(member, null, TortetraRotation.Clockwise).Split('\n'))
            {
                List<string> splitValues = resourceString.Split(',').Select(x => x.Trim()).ToList();
                // The first line whose alignment field matches wins, and its first field is parsed
                // as the axis location.
                if (splitValues[1].Equals(member.SystemLineAlignment.OwnName(), StringComparison.OrdinalIgnoreCase))
                {
                    return (TeklaPartPositionProperties.AxisLocationEnum)Enum.Parse(typeof(TeklaPartPositionProperties.AxisLocationEnum), splitValues[0], true);
                }
            }

            // If no line names the member's alignment, the reference axis is returned, which sends
            // later conversions through the table files.
            return TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis;
        }

        /// <summary>
        /// Export direction: gives the Tortetra plane offset as the matched row's plane factor
        /// times the quadrant-dependent Tekla offset, converted to Tortetra length. For example, in
        /// quadrant 0 with PlaneOffset 20 and a row factor of -1, the result is minus the Tortetra
        /// length of 20.
        /// </summary>
        public static double GetPlaneOffset(this TeklaModel.Position position, Member member, TeklaPartPositionProperties.AxisLocationEnum axisLocation, TeklaAnalysisModel.AxisLocationEnum modelAxisLocation)
        {
            ReferenceAlignmentTable table = GetMatchedAlignmentTable(member, position);
            // As on import, an odd quadrant swaps which Tekla offset feeds the Tortetra plane offset.
            var actualOffset = member.GetRotationQuadrant(position, TortetraRotation.Clockwise) % 2 != 0 ?
                   position.DepthOffset : position.PlaneOffset;

            // A missing table row leaves the factor at 1.0, so the Tekla offset passes through
            // only converted to Tortetra length.
            double offset = ((table == null ? 1.0 : table.PlaneOffset) * actualOffset.ToTortetraLength());
            // The model-axis and reference-axis branches return the same scaled offset. Only
            // analysis-line axis locations fall through to zero.
            if (modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ModelAxis)
            {
                return offset;
            }
            else if (axisLocation == TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.BasedOnReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.BasedOnReferenceAxis)
            {
                return offset;
            }

            // On an analysis line the offset is not carried over, because the axis location alone
            // fixes the alignment.
            return 0;
        }

        /// <summary>
        /// Counterpart of GetPlaneOffset for depth: the row's depth factor times the Tekla depth
        /// offset, or times the plane offset in odd quadrants, converted to Tortetra length and
        /// zeroed for analysis-line axis locations.
        /// </summary>
        public static double GetDepthOffset(this TeklaModel.Position position, Member member, TeklaPartPositionProperties.AxisLocationEnum axisLocation, TeklaAnalysisModel.AxisLocationEnum modelAxisLocation)
        {
            ReferenceAlignmentTable table = GetMatchedAlignmentTable(member, position);
            // An odd quadrant takes the plane offset for the Tortetra depth offset, mirroring the
            // plane offset calculation.
            var actualOffset = member.GetRotationQuadrant(position, TortetraRotation.Clockwise) % 2 != 0 ?
                   position.PlaneOffset : position.DepthOffset;

            // As with the plane offset, a missing row means a factor of 1.0.
            double offset = ((table == null ? 1.0 : table.DepthOffset) * actualOffset.ToTortetraLength());

            // Model axis and reference axis both keep the offset. Every other axis location
            // returns zero below.
            if (modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ModelAxis)
            {
                return offset;
            }
            else if (axisLocation == TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.BasedOnReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.BasedOnReferenceAxis)
            {
                return offset;
            }

            return 0;
        }

        /// <summary>
        /// Gives the 2D alignment for a Tekla plane. With a reference axis it comes from
        /// PlaneMappingsFor2D, and otherwise from the part's axis location. A model-axis analysis
        /// has no special case here, so it follows the axis-location branch.
        /// </summary>
        public static Member2dAlignment GetMember2DAlignment(
            this TeklaModel.Position.PlaneEnum plane,
            TeklaAnalysis.AnalysisPart part,
            TeklaAnalysisModel.AxisLocationEnum modelAxisLocation)
        {
            var axisLocation = part.AnalysisPartPositionProperties.AxisLocation;
            if (modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.BasedOnReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.BasedOnReferenceAxis)
            {
                // A plane value not in the map falls back to Middle instead of throwing.
                return PlaneMappingsFor2D.ContainsKey(plane) ? PlaneMappingsFor2D[plane] : Member2dAlignment.Middle;
            }
            else
            {
                // This indexer throws if the part's axis location is not one of the seven mapped
                // values.
                return Member2DSystemAlignmentForAxisLocation[axisLocation];
            }
        }

        /// <summary>
        /// Depth counterpart of the plane overload: DepthMappingsFor2D for a reference axis, the
        /// axis-location map otherwise.
        /// </summary>
        public static Member2dAlignment GetMember2DAlignment(
            this TeklaModel.Position.DepthEnum depth,
            TeklaAnalysis.AnalysisPart part,
            TeklaAnalysisModel.AxisLocationEnum modelAxisLocation)
        {
            var axisLocation = part.AnalysisPartPositionProperties.AxisLocation;
            if (modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.BasedOnReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.BasedOnReferenceAxis)
            {
                // An unmapped depth value gives Middle.
                return DepthMappingsFor2D.ContainsKey(depth) ? DepthMappingsFor2D[depth] : Member2dAlignment.Middle;
            }
            else
            {
                return Member2DSystemAlignmentForAxisLocation[axisLocation];
            }
        }

        /// <summary>
        /// Export eccentricity for a 2D member along depth. It is non-zero only when a reference
        /// axis is set in either enum.
        /// </summary>
        public static double GetMember2DDepthEccentricity(this TeklaModel.Position position, TeklaAnalysis.AnalysisPart part, TeklaAnalysisModel.AxisLocationEnum modelAxisLocation)
        {
            // BEHIND flips the sign, so a depth offset of 100 behind yields the negated Tortetra
            // length of 100.
            var eccentricity = position.DepthOffset.ToTortetraLength() * (position.Depth == TeklaModel.Position.DepthEnum.BEHIND ? -1 : 1);

            var axisLocation = part.AnalysisPartPositionProperties.AxisLocation;
            if (modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.BasedOnReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.BasedOnReferenceAxis)
            {
                return eccentricity;
            }

            return 0;
        }

        /// <summary>
        /// Export eccentricity for a 2D member along the plane: the plane offset in Tortetra
        /// length, negated for RIGHT, and zero unless a reference axis is set.
        /// </summary>
        public static double GetMember2DPlaneEccentricity(this TeklaModel.Position position, TeklaAnalysis.AnalysisPart part, TeklaAnalysisModel.AxisLocationEnum modelAxisLocation)
        {
            // Example: a plane offset of 100 with plane RIGHT gives minus the Tortetra length of
            // 100. LEFT or MIDDLE keep the sign.
            var eccentricity = position.PlaneOffset.ToTortetraLength() * (position.Plane == TeklaModel.Position.PlaneEnum.RIGHT ? -1 : 1);

            var axisLocation = part.AnalysisPartPositionProperties.AxisLocation;
            if (modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.ReferenceAxis ||
                modelAxisLocation == TeklaAnalysisModel.AxisLocationEnum.BasedOnReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.ReferenceAxis ||
                axisLocation == TeklaPartPositionProperties.AxisLocationEnum.BasedOnReferenceAxis)
            {
                return eccentricity;
            }

            return 0;
        }

        /// <summary>
        /// Import-side sign rule for depth: member.EccentricityZ is negated when the target depth
        /// is BEHIND, the inverse of the export sign flip.
        /// </summary>
        public static double GetMember2DDepthEccentricity(TeklaModel.Position.DepthEnum positionDepth, Member2d member)
        {
            return (positionDepth == TeklaModel.Position.DepthEnum.BEHIND ? -1 : 1) * member.EccentricityZ;
        }

        /// <summary>
        /// Import-side sign rule for the plane: member.EccentricityZ is negated when the target
        /// plane is RIGHT.
        /// </summary>
        public static double GetMember2DPlaneEccentricity(TeklaModel.Position.PlaneEnum positionPlane, Member2d member)
        {
            return (positionPlane == TeklaModel.Position.PlaneEnum.RIGHT ? -1 : 1) * member.EccentricityZ;
        }

        /// <summary>
        /// Reverse lookup from a 2D alignment to a Tekla plane.
        /// </summary>
        public static TeklaModel.Position.PlaneEnum GetPlaneEnum(Member2dAlignment alignment)
        {
            // If no entry holds the alignment, FirstOrDefault yields a default pair, so the result
            // is the PlaneEnum value that is numerically zero.
            return PlaneMappingsFor2D.Where(x => x.Value == alignment).FirstOrDefault().Key;
        }

        /// <summary>
        /// Reverse lookup to a Tekla depth. An alignment that is not present gives the DepthEnum
        /// value that is numerically zero.
        /// </summary>
        public static TeklaModel.Position.DepthEnum GetDepthEnum(Member2dAlignment alignment)
        {
            return DepthMappingsFor2D.Where(x => x.Value == alignment).FirstOrDefault().Key;
        }

        /// <summary>
        /// Reads the depth straight from the part's position, with no mapping or sign change.
        /// </summary>
        public static TeklaModel.Position.DepthEnum GetOpeningDepth(this TeklaModel.Part part)
        {
            return part.Position.Depth;
        }
        
        /// <summary>
        /// Loads the reference-axis table for the quadrant the member falls in, given this position
        /// and rotation direction.
        /// </summary>
        public static List<ReferenceAlignmentTable> GetMemberSystemAlignmentTable(this Member member, TeklaModel.Position position, TortetraRotation tortetraRotation)
        {
            int quadrant = member.GetRotationQuadrant(position, tortetraRotation);
            return GetAlignmentTable(member, quadrant);
        }

        /// <summary>
        /// Parses Table{val}.txt, or _Table{val}.txt for reversed nodes, from the Alignments
        /// folder. For example, a reversed member in quadrant 2 reads "_Table2.txt". The file is
        /// read from disk on every call, and File.ReadAllText throws if it is missing.
        /// </summary>
        private static List<ReferenceAlignmentTable> GetAlignmentTable(Member member, int val)
        {
            string invertedPrefix = member.ShouldReverseNodes() ? "_": string.Empty;

            // The quadrant number goes straight into the file name, so only quadrants with a
            // matching file can be loaded.
            var textFile = File.ReadAllText(Path.Combine(GetAlignmentsFolderPath(), invertedPrefix + "Table" + val.ToString() + ".txt"));
            var collection = new List<ReferenceAlignmentTable>();
            // Splitting on '\n' leaves a trailing '\r' on CRLF lines, which the per-field Trim
            // removes. Every line, the last included, must hold six fields, or the indexing below
            // throws.
            foreach (string resourceString in textFile.Split('\n'))
            {
                // Offsets are parsed with the project's ParseDoubleString helper rather than
                // double.Parse.
                var splitValues = resourceString.Split(',').Select(x => x.Trim()).ToList();
                collection.Add(new ReferenceAlignmentTable
                {
                    Role = splitValues[0],
                    Plane = splitValues[1],
                    Depth = splitValues[2],
                    Alignment = splitValues[3],
                    PlaneOffset = StringExtensions.ParseDoubleString(splitValues[4]),
                    DepthOffset = StringExtensions.ParseDoubleString(splitValues[5]),
                });
            }

            return collection;
        }

        /// <summary>
        /// Same parsing as GetAlignmentTable, but from ImportTable{val}.txt, or
        /// _ImportTable{val}.txt for reversed nodes. GetAxisPosition uses it to go from a Tortetra
        /// alignment back to Tekla.
        /// </summary>
        private static List<ReferenceAlignmentTable> GetAlignmentTableForImport(Member member, int val)
        {
            string invertedPrefix = member.ShouldReverseNodes() ? "_" : string.Empty;

            var textFile = File.ReadAllText(Path.Combine(GetAlignmentsFolderPath(), invertedPrefix + "ImportTable" + val.ToString() + ".txt"));
            var collection = new List<ReferenceAlignmentTable>();
            foreach (string resourceString in textFile.Split('\n'))
            {
                var splitValues = resourceString.Split(',').Select(x => x.Trim()).ToList();
                collection.Add(new ReferenceAlignmentTable
                {
                    Role = splitValues[0],
                    Plane = splitValues[1],
                    Depth = splitValues[2],
                    Alignment = splitValues[3],
                    PlaneOffset = StringExtensions.ParseDoubleString(splitValues[4]),
                    DepthOffset = StringExtensions.ParseDoubleString(splitValues[5]),
                });
            }

            return collection;
        }

        /// <summary>
        /// Returns one multi-line resource text listing "axisLocation, alignment" pairs for the
        /// member's quadrant and profile shape.
        /// </summary>
        public static string GetMemberSystemAlignmentTableForAnalyticalLine(this Member member, TeklaModel.Position position, TortetraRotation tortetraRotation)
        {
            // The modulo keeps a quadrant of 4 or more inside the four-entry lists. For example, 5
            // becomes 1.
            int quadrant = member.GetRotationQuadrant(position, tortetraRotation) % 4;
            var memberProfile = member.CrossSection.ProfileShape;
            // The fallback for unlisted profile shapes alternates horizontal and vertical flips by
            // quadrant. It is not switched to the inverted resources for reversed nodes.
            List<string> defaultResources = new List<string> { Resource1.HorizontalFlip, Resource1.VerticalFlip, Resource1.HorizontalFlip, Resource1.VerticalFlip };
            // Reversed nodes select the underscore-named resource set.
            var resources = Ralnelix.Tek.Utilities.MemberExtensions.ShouldReverseNodes(member) ? AnalysisLineAlignmentInvertedResources : AnalysisLineAlignmentResources;

            // Profile shapes with no entry, any shape other than C, L, I, T and Z, use the default
            // list.
            if (!resources.ContainsKey(memberProfile))
            {
                return defaultResources[quadrant];
            }

            return resources[memberProfile][quadrant];
        }

        /// <summary>
        /// Finds the reference-axis row for the member's role and the position's plane and depth,
        /// using the clockwise quadrant. It returns null when no row matches, which the offset
        /// methods treat as a factor of 1.0.
        /// </summary>
        private static ReferenceAlignmentTable GetMatchedAlignmentTable(Member member, TeklaModel.Position position)
        {
            List<ReferenceAlignmentTable> memberAlignmentTable = GetMemberSystemAlignmentTable(member, position, TortetraRotation.Clockwise);
            var role = RotationValueConverter.GetRoleBasedOnDimension(member);
            // Plane and depth are matched by their enum names, so the table text must spell them
            // the same way, case aside.
            return memberAlignmentTable.FirstOrDefault(table => table.Role.Equals(role.OwnName(), StringComparison.OrdinalIgnoreCase) && table.Plane.Equals(position.Plane.ToString(), StringComparison.OrdinalIgnoreCase) && table.Depth.Equals(position.Depth.ToString(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Walks the reference-axis table and returns the alignment of the first row matching role,
        /// plane and depth, all compared by name and ignoring case.
        /// </summary>
        private static MemberSystemLineAlignment ReadMemberSystemLineAlignmentForReferenceAxis(
            Member member,
            TeklaModel.Position position,
            MemberRole role,
            TortetraRotation tortetraRotation)
        {
            // read from file
            foreach (ReferenceAlignmentTable reference in GetMemberSystemAlignmentTable(member, position, tortetraRotation))
            {
                if (reference.Role.Equals(role.OwnName(), StringComparison.OrdinalIgnoreCase))
                {
                    if (reference.Plane.Equals(position.Plane.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (reference.Depth.Equals(position.Depth.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // A matched row whose alignment text is not a
                            // MemberSystemLineAlignment name makes Enum.Parse throw.
                            return (MemberSystemLineAlignment)Enum.Parse(typeof(MemberSystemLineAlignment), reference.Alignment, true);
                        }
                    }
                }
            }

            // With no matching row the default alignment is UpperMiddle, the same value a
            // model-axis analysis gets.
            return MemberSystemLineAlignment.UpperMiddle;
        }

        /// <summary>
        /// Looks up the alignment for an analysis-line axis location in the profile resource text.
        /// The position matters only through the quadrant it gives.
        /// </summary>
        private static MemberSystemLineAlignment ReadMemberSystemLineAlignmentForAnalysisLine(
            Member member,
            TeklaModel.Position position,
            TeklaPartPositionProperties.AxisLocationEnum axisLocation,
            TortetraRotation tortetraRotation)
        {
            foreach (string resourceString in MemberSystemLineAlignmentConverter.GetMemberSystemAlignmentTableForAnalyticalLine(member, position, tortetraRotation).Split('\n'))
            {
                List<string> splitValues = resourceString.Split(',').Select(x => x.Trim()).ToList();
                // The first field is compared with the axis location's enum name, and the first
                // matching line wins.
                if (splitValues[0].Equals(axisLocation.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return (MemberSystemLineAlignment)Enum.Parse(typeof(MemberSystemLineAlignment), splitValues[1], true);
                }
            }

            // An axis location absent from the resource text falls back to UpperMiddle.
            return MemberSystemLineAlignment.UpperMiddle;
        }

        /// <summary>
        /// Base folder for all table files: an "Alignments" subfolder under the mapping-files path.
        /// </summary>
        private static string GetAlignmentsFolderPath()
        {
            return Path.Combine(Locations.GetMappingFilesBasePath(), "Alignments");
        }
    }
}
