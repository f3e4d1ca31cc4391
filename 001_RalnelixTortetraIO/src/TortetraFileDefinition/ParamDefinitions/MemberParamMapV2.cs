/*
 * Maps members to and from the rows of one Tortetra table. GetMemberParamMap builds a Table whose
 * ParamDefinitions each pair a numbered, named column with a getter that reads a Member and a
 * setter that writes a parsed value into a Member within a Project. Simple fields are cast
 * directly, while node, cross-section, role, geometry and inner-node columns go through the
 * private helpers below. The cross-section list passed in is kept in a static property that
 * SetCrossSection later reads, so GetMemberParamMap must run before rows are loaded, and each
 * later call replaces that list for every caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Structural.Analysis.ModelData.Geometry;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    public static class MemberDefinitions
    {
        private const string ColumnType = "column (100)";
        private const string BeamType = "beam (80)";
        /// <summary>
        /// Overwritten on every GetMemberParamMap call and shared by all tables built here;
        /// SetCrossSection looks sections up in this list rather than in the Project.
        /// </summary>
        private static CrossSections CrossSections { get; set; }
        public static Table<Member> GetMemberParamMap(CrossSections crossSections = null)
        {
            CrossSections = crossSections;
            return new Table<Member>
            {
                TableName = "EP_DSG_Elements.EP_Beam.1",
                TableGuid = "10D7D063-597F-4469-A959-BD4D2E587450",
                Name = "Member 1D",
                ContainerName = "EP_DSG_Elements.EP_Beam.1",
                ContainerGuid = "{ECB5D684-7357-11D4-9F6C-00104BC3B443}",
                Params = new List<ParamDefinition<Member>>
                {
                    new ParamDefinition<Member>(0, "Name", ParamType.Str, pObj => pObj?.Name,
                        (project, member, val) => member.Name = val.ToString()),

                    new ParamDefinition<Member>(1, "Shape", ParamType.Int, pObj => pObj?.Shape,
                        (project, member, val) => member.Shape = (BeamShapeType) val),


                    new ParamDefinition<Member>(2, "Beg. node", ParamType.Ref,
                        pObj => pObj?.StartNode, SetStartNode),

                    new ParamDefinition<Member>(3, "End node", ParamType.Ref, pObj => pObj?.EndNode,
                        SetEndNode),

                    new ParamDefinition<Member>(4, "CrossSection", ParamType.CrossSectionRef,
                        pObj => pObj?.CrossSection, SetCrossSection),

                    new ParamDefinition<Member>(5, "FEM Type", ParamType.Int, pObj => pObj?.FEMType,
                        (project, member, val) => member.FEMType = (FEMType) val),

                    new ParamDefinition<Member>(6, "Member system-line at", ParamType.Int,
                        pObj => pObj?.SystemLineAlignment,
                        (project, member, val) => member.SystemLineAlignment = (MemberSystemLineAlignment) val),

                    new ParamDefinition<Member>(7, "X", ParamType.Double, pObj => pObj?.X,
                        (project, member, val) => member.X = (double) val),

                    new ParamDefinition<Member>(8, "Y", ParamType.Double, pObj => pObj?.Y,
                        (project, member, val) => member.Y = (double) val),

                    new ParamDefinition<Member>(9, "Z", ParamType.Double, pObj => pObj?.Z,
                        (project, member, val) => member.Z = (double) val),

                    new ParamDefinition<Member>(10, "LCS", ParamType.Int, pObj => pObj?.LCS,
                        (project, member, val) => member.LCS = (LCS) val),

                    new ParamDefinition<Member>(11, "LCS Rotation", ParamType.Double,
                        pObj => pObj?.LCSRotation,
                        (project, member, val) => member.LCSRotation = (double) val),

                    new ParamDefinition<Member>(12, "ey", ParamType.Double, pObj => pObj?.Ey.ToTortetraLength(), (project, member, val) => member.Ey = MetricConverters.ToTeklaLength((double)val)),
                    new ParamDefinition<Member>(13, "ez", ParamType.Double, pObj => pObj?.Ez.ToTortetraLength(), (project, member, val) => member.Ez = MetricConverters.ToTeklaLength((double)val)),
                    new ParamDefinition<Member>(14, "Type", ParamType.Custom, pObj =>
                    {
                        // A column writes v=2 with t="column (100)"; any other role, and a null
                        // member, writes v=1 with t="beam (80)". SetMemberRole reads the v value
                        // back.
                        var isColumn = pObj?.Role == MemberRole.Column;
                        return new List<CustomAttribute>
                        {
                            new CustomAttribute("v", (isColumn ? 2 : 1).ToString()),
                            new CustomAttribute("t", isColumn ? ColumnType : BeamType),
                        };
                    }, SetMemberRole),

                    new ParamDefinition<Member>(15, "Table of geometry", ParamType.SubTable, GetGeometryTableForMember, SetGeometryOfMember),
                    new ParamDefinition<Member>(16, "Alpha", ParamType.Double,
                        pObj => null,
                        (project, member, val) => member.Alpha = ((double)val)),
                    new ParamDefinition<Member>(17, "Inner Nodes", ParamType.Custom, GetInnerNodes, ProcessInnerNodes)
                }
            };
        }

        /// <summary>
        /// Reads the attributes by position as x, y, z triples and ignores their names; null,
        /// non-list or empty input leaves InnerNodes untouched.
        /// </summary>
        private static void ProcessInnerNodes(Project arg1, Member arg2,object arg3)
        {
            var nodeProperties = arg3 as List<CustomAttribute>;
            if (nodeProperties == null || nodeProperties.Any() == false)
                return;
            var innerNodes = new List<Point>();
            // A trailing partial triple is dropped: 7 attributes give 2 points and the seventh is
            // ignored.
            var points = nodeProperties.Count / 3;
            for (var i = 0; i < points; i++)
            {
                var x = nodeProperties[i * 3].Value.ParseDoubleString();
                var y = nodeProperties[i * 3 + 1].Value.ParseDoubleString();
                var z = nodeProperties[i * 3 + 2].Value.ParseDoubleString();
                innerNodes.Add(new Point{ X = x, Y = y, Z = z });
            }
            arg2.InnerNodes = innerNodes.ToArray();
        }

        /// <summary>
        /// Writes inner nodes only for an arbitrary-shape member with exactly one inner node, as
        /// v1, v2, v3 formatted with the invariant culture so the decimal separator doesn't depend
        /// on the machine; in every other case it returns null.
        /// </summary>
        private static List<CustomAttribute> GetInnerNodes(Member member)
        {
            if (member.Shape == BeamShapeType.ArbitraryShape && member.InnerNodes != null && member.InnerNodes.Length == 1)
            {
                return new List<CustomAttribute>
                {
                    new CustomAttribute("v1", member.InnerNodes[0].X.ToString(CultureInfo.InvariantCulture)),
                    new CustomAttribute("v2", member.InnerNodes[0].Y.ToString(CultureInfo.InvariantCulture)),
                    new CustomAttribute("v3", member.InnerNodes[0].Z.ToString(CultureInfo.InvariantCulture)),
                };
            }
            return null;
        }

        /// <summary>
        /// Builds one row per geometry entry, with row ids counting up from zero. A null
        /// TableOfGeometry gives no rows.
        /// </summary>
        private static SubTable<Member> GetGeometryTableForMember(Member member)
        {
            var rows = new List<Row<Member>>();
            var id = 0;
            var geometries = member.TableOfGeometry;
            var count = geometries?.Count ?? 0;
            for (var i = 0; i < count; i++)
            {
                // geometry is declared inside the loop so each row's getter lambda captures its
                // own entry instead of the last one.
                var geometry = geometries.Get(i);

                var row = new Row<Member>
                {
                    Id = id++,
                    Params = new List<ParamDefinition<Member>>
                    {
                        new ParamDefinition<Member>(1,"Node",ParamType.Ref, pObj => geometry.Node)
                    }
                };

                // Edge types go on every row but the last, except that for an arbitrary shape only
                // the first row gets one. With 3 entries a regular member gets Type on rows 0 and
                // 1, an arbitrary one only on row 0; a single entry gets none.
                if (member.Shape != BeamShapeType.ArbitraryShape || i == 0)
                {
                    if (i != count - 1)
                        row.Params.Add(new ParamDefinition<Member>(2, "Type", ParamType.Int, pObj => geometry.Edge));
                }


                rows.Add(row);
            }

            return new SubTable<Member>
            {
                Rows = rows
            };
        }

        /// <summary>
        /// The node is found by matching the value's string form as a key against project.Nodes.
        /// </summary>
        private static void SetStartNode(Project project, Member arg2, object arg3)
        {
            arg2.StartNode = project.Nodes.FirstOrDefaultWithKey(arg3.ToString());
        }

        private static void SetEndNode(Project project, Member arg2, object arg3)
        {
            arg2.EndNode = project.Nodes.FirstOrDefaultWithKey(arg3.ToString());
        }

        /// <summary>
        /// The id is looked up in the list handed to GetMemberParamMap, not in the project. When
        /// found, the section and its material are added to the project, so each member referencing
        /// the same section triggers another Add.
        /// </summary>
        private static void SetCrossSection(Project project, Member arg2, object arg3)
        {
            arg2.CrossSection = CrossSections.FirstOrDefaultWithId(arg3.ToString());
            if (arg2.CrossSection != null)
            {
                project.CrossSections.Add(arg2.CrossSection);
                project.Materials.Add(arg2.CrossSection.Material);
            }
        }
        #region 'Param setters'

        /// <summary>
        /// Only the attribute named exactly "v" is used, and its value is parsed case-insensitively
        /// as a MemberRole name or number. With no "v" or an unparseable value the role falls back
        /// to Beam; empty or non-list input leaves Role unchanged.
        /// </summary>
        private static void SetMemberRole(Project arg1, Member member, object arg3)
        {
            var attributes = arg3 as List<CustomAttribute>;
            if (attributes == null || attributes.Any() == false)
                return;

            var roleValue = attributes.FirstOrDefault(x => x.AttributeName.Equals("v"));

            member.Role = roleValue != null && Enum.TryParse(roleValue.Value, true, out MemberRole role)
                ? role :MemberRole.Beam;
        }

        /// <summary>
        /// Each row holds parameters picked by id: 0 marks the first node when its value is "1", 1
        /// is the node name and 2 the edge type.
        /// </summary>
        private static void SetGeometryOfMember(Project project, Member member, object arg3)
        {
            var rows = arg3 as Dictionary<int, List<Parameter>>;
            if (rows == null || rows.Any() == false)
                return;

            // The flag lives outside the loop, so a row without parameter 0 keeps the value set by
            // the previous row.
            var isFirstNode = false;
            foreach (var row in rows)
            {
                var nodeType = row.Value.FirstOrDefault(x => x.Id == 0);
                var nodeName = row.Value.FirstOrDefault(x => x.Id == 1);
                var nodeEdgeType = row.Value.FirstOrDefault(x => x.Id == 2);

                var edgeType = Member2dEdgeType.Unknown;
                Node node = null;

                if (nodeType != null)
                {
                    isFirstNode = nodeType.Value.Equals("1");
                }
                if (nodeEdgeType != null)
                {
                    // Enum.Parse throws on a string that names no Member2dEdgeType; a row with no
                    // type parameter stays Unknown.
                    edgeType = (Member2dEdgeType) Enum.Parse(typeof(Member2dEdgeType), nodeEdgeType.Value.ToString());
                }
                if (nodeName != null)
                {
                    // Geometry nodes are matched by name, whereas begin and end nodes are matched
                    // by key.
                    node = project.Nodes.FirstOrDefaultWithName(nodeName.Value.ToString());
                }

                // Rows whose node isn't found are skipped, and the geometry table is created only
                // when the first matching node appears.
                if (node != null)
                {
                    if (member.TableOfGeometry == null)
                    {
                        member.TableOfGeometry =new Member2dGeometries();
                    }
                    member.TableOfGeometry.Add(isFirstNode,node,edgeType);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one parsed value of a sub-table row; SetGeometryOfMember picks parameters out of a row
    /// by their Id.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Unique id of parameter in param table
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Type of the parameter for the object
        /// </summary>
        public ParamType ParamType { get; set; }

        /// <summary>
        /// Generic type to hold the value
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// For object reference reading , object which is loaded in reference
        /// </summary>
        public int Reference { get; set; }
    }
}
