/*
 * Maps 2D members and their openings to and from rows of a tabular file format. Each
 * ParamDefinition pairs a column index and value type with a getter that reads from the object
 * and, for most columns, a setter that writes a parsed value back into the object and the Project.
 * GetMember2DParamMap stores the passed materials in a static property that SetMaterial reads
 * later, so it must run before member setters, and each call replaces the collection for every
 * table. Geometry columns are nested sub-tables: getters emit one row per geometry entry, and the
 * shared SetGeometry reads rows back, resolving node names against project.Nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Utilities;
using Node = Ralnelix.Structural.Analysis.ModelData.Node;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
    public static class Member2DDefinitions
    {
        /// <summary>
        /// Text labels written next to the numeric value in the Type column; any type that is
        /// neither Shell nor Plate is labelled with WallType.
        /// </summary>
        const string PlateType = "plate (90)";
        const string ShellType = "shell (98)";
        const string WallType = "wall (80)";

        /// <summary>
        /// Static and shared by every table built here, so the materials from the most recent
        /// GetMember2DParamMap call are the ones SetMaterial reads and adds to.
        /// </summary>
        private static Materials MaterialCollection { get; set; }

        public static Table<Member2d> GetMember2DParamMap(Materials materials = null)
        {
            // Must be stored before the table is used, because the Material setter reads this
            // collection instead of receiving it as an argument.
            MaterialCollection = materials;
            return new Table<Member2d>
            {
                TableName = "EP_DSG_Elements.EP_Plane.1",
                TableGuid = "71491E9B-6479-4A37-911C-534DB556190D",
                Name = "Member 2D",
                ContainerName = "EP_DSG_Elements.EP_Plane.1",
                ContainerGuid = "{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}",
                Params = new List<ParamDefinition<Member2d>>
                {
                    new ParamDefinition<Member2d>(0, "Name", ParamType.String, pObj => pObj?.Name,
                        (project, member, val) => member.Name = val.ToString()),
                    new ParamDefinition<Member2d>(1, "Type", ParamType.ListOfAttributes, pObj =>
                    {
                        // A null member produces a null cell, matching the null-propagating
                        // getters of the other columns.
                        if (pObj == null)
                            return null;
                        var type = pObj.Type;
                        // The column holds two attributes: "v" is the enum's integer and "t" its
                        // label, so a Wall member gives "v" as its integer and "t" as "wall (80)".
                        // SetMember2DType reads only "v" back.
                        var values = new List<CustomAttribute>
                        {
                            new CustomAttribute("v", string.Format("{0}", (int) type)),
                            new CustomAttribute("t", type == Member2dType.Shell ? ShellType : type == Member2dType.Plate ? PlateType : WallType)
                        };
                        return values;
                    }, SetMember2DType),
                    new ParamDefinition<Member2d>(2, "Material", ParamType.Reference, pObj => pObj?.Material, SetMaterial),
                    new ParamDefinition<Member2d>(3, "Thickness Type", ParamType.Enum, pObj => pObj?.ThicknessType),
                    new ParamDefinition<Member2d>(4, "Member system-plane at", ParamType.Enum, pObj => pObj?.MemberSystemAlignment,
                        (project, member, val) => member.MemberSystemAlignment = (Member2dAlignment) val),
                    new ParamDefinition<Member2d>(5, "Eccentricity z", ParamType.Double, pObj => pObj?.EccentricityZ.ToTortetraLength(),
                        (project, member, val) => member.EccentricityZ = ((double) val).ToTeklaLength()),
                    new ParamDefinition<Member2d>(6, "Thickness", ParamType.Double, pObj => pObj?.Thickness.ToTortetraLength(),
                        (project, member, val) => member.Thickness = ((double) val).ToTeklaLength()),
                    new ParamDefinition<Member2d>(7, "LCS Type", ParamType.Enum, pObj => pObj?.LCSType,
                        (project, member, val) =>
                            member.LCSType = (Member2dLCSType) val),
                    new ParamDefinition<Member2d>(8, "Swap Orientation", ParamType.Double, pObj => 0),
                    new ParamDefinition<Member2d>(9, "LCS angle", ParamType.Double, pObj => pObj?.LCSAngle,
                        (project, member, val) => member.LCSAngle = (double) val),
                    new ParamDefinition<Member2d>(10, "Table of geometry", ParamType.Table, GetGeometryTableFor2DMember, SetGeometryOf2DMember),
                    new ParamDefinition<Member2d>(11, "Element type", ParamType.Enum, pobj => pobj.AnalysisModel,
                        (project, member, val) => member.AnalysisModel = (PlateAnalysisModel) val),
                }
            };
        }

        /// <summary>
        /// Openings are stored as geometry collections of their own, each linked by name to the 2D
        /// member it cuts.
        /// </summary>
        public static Table<Member2dGeometries> GetOpeningsParamMap()
        {
            return new Table<Member2dGeometries>
            {
                TableName = "EP_DSG_Elements.EP_OpenSlab.1",
                TableGuid = "A369CBB3-7F4A-4B15-85B8-0417F246EA91",
                Name = "Opening",
                ContainerName = "EP_DSG_Elements.EP_OpenSlab.1",
                ContainerGuid = "{EBA9B148-F564-4DB1-9E2D-F1937FFA4523}",
                Params = new List<ParamDefinition<Member2dGeometries>>
                {
                    new ParamDefinition<Member2dGeometries>(0, "Name", ParamType.String, pObj => pObj?.Name,
                        (project, member, val) => member.Name = val.ToString()),
                    new ParamDefinition<Member2dGeometries>(1, "2D Member", ParamType.Reference,
                        pObj => pObj?.Member2d, SetParentMember),
                    new ParamDefinition<Member2dGeometries>(2, "Table of geometry", ParamType.Table,
                        GetGeometryForOpenings, SetGeometryOfOpening),
                }
            };
        }

        /// <summary>
        /// Finds the parent by comparing member names case-insensitively with the cell text; the
        /// first match in Members2d wins.
        /// </summary>
        private static void SetParentMember(Project project, Member2dGeometries geometry, object val)
        {
            geometry.Member2d =
                project.Members2d.FirstOrDefault(x => (x.Value as Member2d)?.Name.Equals(val.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                    .Value as Member2d;
        }

        /// <summary>
        /// The loop variable geometry is captured by each lambda, so every row's getter returns
        /// that entry's values and ignores its pObj argument.
        /// </summary>
        private static SubTable<Member2d> GetGeometryTableFor2DMember(Member2d member)
        {
            var rows = new List<Row<Member2d>>();
            // Row ids start at 0 and match the geometry index.
            var id = 0;
            var geometries = member.TableOfGeometry;
            for (var i = 0; i < geometries.Count; i++)
            {
                var geometry = geometries.Get(i);
                var row = new Row<Member2d> {Id = id++, Params = new List<ParamDefinition<Member2d>>()};
                // Only the first row carries the Closed Curve column, and SetGeometry carries that
                // flag forward to later rows. A closed boundary writes 1 and an open one writes 0.
                if (i == 0)
                {
                    row.Params.Add(new ParamDefinition<Member2d>(0, "Closed Curve", ParamType.Double, pObj => geometry.ClosedCurve ? 1 : 0));
                }
                row.Params.Add(new ParamDefinition<Member2d>(1, "Node", ParamType.Reference, pObj => geometry.Node));
                row.Params.Add(new ParamDefinition<Member2d>(2, "Type", ParamType.Enum, pObj => geometry.Edge));
                rows.Add(row);
            }
            return new SubTable<Member2d> { Rows = rows };
        }

        /// <summary>
        /// Builds the same row layout as GetGeometryTableFor2DMember, so both tables share
        /// SetGeometry on the way back in.
        /// </summary>
        private static SubTable<Member2dGeometries> GetGeometryForOpenings(Member2dGeometries geometries)
        {
            var rows = new List<Row<Member2dGeometries>>();
            var id = 0;

            for (var i = 0; i < geometries.Count; i++)
            {
                var geometry = geometries.Get(i);
                var row = new Row<Member2dGeometries> { Id = id++, Params = new List<ParamDefinition<Member2dGeometries>>() };
                if (i == 0)
                {
                    row.Params.Add(new ParamDefinition<Member2dGeometries>(0, "Closed Curve", ParamType.Double, pObj => geometry.ClosedCurve ? 1 : 0));
                }
                row.Params.Add(new ParamDefinition<Member2dGeometries>(1, "Node", ParamType.Reference, pObj => geometry.Node));
                row.Params.Add(new ParamDefinition<Member2dGeometries>(2, "Type", ParamType.Enum, pObj => geometry.Edge));
                rows.Add(row);
            }
            return new SubTable<Member2dGeometries> { Rows = rows };
        }

        /// <summary>
        /// An empty or whitespace name creates a placeholder steel material whose id is the
        /// collection count plus one. For a Plate member this is "Unknown_Plate". The name is then
        /// looked up and the match, if any, is added to the project.
        /// </summary>
        private static void SetMaterial(Project project, Member2d arg2, object arg3)
        {
            var materialName = arg3.ToString().Trim();
            if (string.IsNullOrEmpty(materialName))
            {
                // Takes the first space-separated word of the enum member's name.
                materialName = "Unknown_" + arg2.Type.ToString().Split(' ')[0];
                MaterialCollection.Add(new Material(MaterialCollection.Count + 1, materialName, 0.0, MaterialType.Steel.ToString(), 0));
            }
            // Unlike the node and parent lookups, this key comparison is case-sensitive.
            arg2.Material = MaterialCollection.FirstOrDefault(x => x.Key.Equals(materialName)).Value as Material;
            if (arg2.Material != null)
            {
                project.Materials.Add(arg2.Material);
            }
        }

        /// <summary>
        /// An empty or missing attribute list leaves the member's type unchanged.
        /// </summary>
        private static void SetMember2DType(Project project, Member2d member, object arg3)
        {
            var values = arg3 as List<CustomAttribute>;
            if (values == null || !values.Any())
            {
                return;
            }
            var intValue = values.FirstOrDefault(x => x.AttributeName.Equals("v"));
            // TryParse with ignoreCase accepts either a numeric string or an enum name. A number
            // with no defined member still parses. A missing "v" attribute or unparseable text
            // falls back to Plate.
            member.Type = intValue != null && Enum.TryParse(intValue.Value, true, out Member2dType type) ? type : Member2dType.Plate;
        }

        private static void SetGeometryOf2DMember(Project project, Member2d member, object arg3)
        {
            // Creates the collection on first use so SetGeometry has a target to append to.
            if (member.TableOfGeometry == null)
            {
                member.TableOfGeometry = new Member2dGeometries();
            }
            SetGeometry(project, arg3, member.TableOfGeometry);
        }

        private static void SetGeometryOfOpening(Project project, Member2dGeometries geometries, object arg3)
        {
            SetGeometry(project, arg3, geometries);
        }

        /// <summary>
        /// Each dictionary entry is one row, with parameters keyed by Id: 0 is closed curve, 1 is
        /// node and 2 is edge type. Rows are read in the dictionary's enumeration order, and that
        /// order becomes the order of the boundary.
        /// </summary>
        private static void SetGeometry(Project project, object arg3, Member2dGeometries tableOfGeometries)
        {
            var values = arg3 as Dictionary<int, List<Parameter>>;
            if (values == null || !values.Any())
            {
                return;
            }
            // Declared outside the loop so the flag from the first row also applies to later rows,
            // which carry no Closed Curve cell.
            var closedCurve = false;
            foreach (var value in values)
            {
                var n1Closed = value.Value.FirstOrDefault(x => x.Id == 0);
                var nodeReference = value.Value.FirstOrDefault(x => x.Id == 1);
                var edgeType = value.Value.FirstOrDefault(x => x.Id == 2);
                // Edge type defaults to Straight when a row has no Type cell.
                var type = Member2dEdgeType.Straight;
                Node node = null;
                if (n1Closed != null)
                {
                    // Only a value equal to the string "1" sets the flag; "0" or any other value
                    // clears it.
                    closedCurve = n1Closed.Value.Equals("1");
                }
                if (nodeReference != null && nodeReference.Value != null)
                {
                     // Node names are matched case-insensitively, and the first match in
                     // project.Nodes wins.
                     node =
                    project.Nodes.FirstOrDefault(x => (x.Value as Node)?.Name?.Equals(nodeReference.Value.ToString(), StringComparison.OrdinalIgnoreCase) == true)
                        .Value as Node;
                }
                if (edgeType != null)
                {
                    // Enum.Parse throws ArgumentException for text that is neither a defined name
                    // nor a number.
                    type = (Member2dEdgeType)Enum.Parse(typeof(Member2dEdgeType), edgeType.Value.ToString());
                }
                // A row whose node cannot be resolved is dropped entirely, so the collection can
                // end up with fewer entries than the input rows.
                if (node != null)
                {
                    // Appends to any entries already present rather than replacing them.
                    tableOfGeometries.Add(closedCurve, node, type);
                }
            }
        }
    }
}
