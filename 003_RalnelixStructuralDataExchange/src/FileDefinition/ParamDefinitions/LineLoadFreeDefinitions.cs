/*
 * Maps free line loads between the project model and a table-based exchange file. A Table
 * definition lists the load's columns, each pairing a getter that reads a value from a load for
 * writing with a setter that stores a parsed value on a load while reading. On write, only
 * LineLoadFree entries of project.LineLoads are emitted. On read, CreateInstance supplies a new
 * LineLoadFree for the setters to fill. The geometry travels as a two-row sub-table: SetGeometry
 * turns it into two new nodes added to project.Nodes, and SetLoadCase finds the load case by name
 * in project.LoadCases.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    using Enums = Ralnelix.Structural.ModelData.Enums;
    /// <summary>
    /// Reads from the shared LineLoads collection, which is typed to LineLoadBase, so members that
    /// exist only on LineLoadFree are reached through an as-cast.
    /// </summary>
    class LineLoadFreeDefinitions : DefinitionsBase<LineLoadBase>
    {
        /// <summary>
        /// Used below as both TableName and ContainerName of the table, tying the table to this
        /// container in the file.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddLoad.EP_LineForceFree.1";

        protected override string ContainerGuid { get; } = "{F1A8072A-7476-4C66-AB95-27AEE497E75C}";

        public LineLoadFreeDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        /// <summary>
        /// Reading targets the whole LineLoads collection, while writing uses the filtered view
        /// below.
        /// </summary>
        protected override ProjectCollectionBase<LineLoadBase> GetProjectCollection(Project project)
        {
            return project.LineLoads;
        }

        protected override IEnumerable<KeyValuePair<string, LineLoadBase>> GetProjectCollectionForWrite(Project project)
        {
            // Other LineLoadBase kinds stored in the same collection are left out of this table's
            // output.
            return project.LineLoads.Where(x => x.Value is LineLoadFree);
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // This table supplies no collection of deleted items.
            return null;
        }

        /// <summary>
        /// The map is rebuilt on each call, with no caching here.
        /// </summary>
        protected override Table<LineLoadBase> GetParamMap()
        {
            return GetLineLoadFreeParamMap();
        }

        #region Line load

        private Table<LineLoadBase> GetLineLoadFreeParamMap()
        {
            // Column ordinals 0 to 11 fix the parameter order. Getters use ?. so a null load
            // yields null. Validity, System and Select live only on LineLoadFree and are read
            // through an as-cast. The rest are on LineLoadBase. Setters cast val straight to the
            // enum or double type, so the reader must hand over values of those types already.
            // Column 4 holds the load case as a reference by name, and column 11 holds the
            // geometry sub-table.
            return new Table<LineLoadBase>
            {
                TableGuid = "059063DA-58C9-44CE-A7DF-12EF8DBAFF30",
                Name = "Free line Forces",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = delegate(LineLoadBase x) { return x is LineLoadFree; },
                CreateInstance = delegate() { return new LineLoadFree(); },
                Params = new List<ParamDefinition<LineLoadBase>>
                {
                    new ParamDefinition<LineLoadBase>(0,"Name", DataStructures.ParamType.String,  (pObj) => pObj?.Name , (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<LineLoadBase>(1,"Validity", DataStructures.ParamType.Enum,  (pObj) => (pObj as LineLoadFree)?.Validity , (project, pObj, val) => (pObj as LineLoadFree).Validity =(Enums.LoadValidity) val),
                    new ParamDefinition<LineLoadBase>(2,"System", DataStructures.ParamType.Enum,  (pObj) => (pObj as LineLoadFree)?.System , (project, pObj, val) => (pObj as LineLoadFree).System = (Enums.PointLoadSystem)val),
                    new ParamDefinition<LineLoadBase>(3,"Select", DataStructures.ParamType.Enum,  (pObj) => (pObj as LineLoadFree)?.Select , (project, pObj, val) => (pObj as LineLoadFree).Select = (Enums.PointLoadFreeSelect)val),
                    new ParamDefinition<LineLoadBase>(4,"Load case", DataStructures.ParamType.Reference,  (pObj) => pObj?.LoadCase , SetLoadCase),
                    new ParamDefinition<LineLoadBase>(5,"Direction", DataStructures.ParamType.Enum,  (pObj) => pObj?.Direction , (project, pObj, val) => pObj.Direction = (Enums.PointLoadDirection)val),
                    new ParamDefinition<LineLoadBase>(6,"Type", DataStructures.ParamType.Enum,  (pObj) => pObj?.LoadType , (project, pObj, val) => pObj.LoadType = (Enums.BaseLoadType)val),
                    new ParamDefinition<LineLoadBase>(7,"Distribution", DataStructures.ParamType.Enum,  (pObj) => pObj?.Distribution , (project, pObj, val) => pObj.Distribution = (Enums.LineLoadDistribution)val),
                    new ParamDefinition<LineLoadBase>(8,"Value - P@1", DataStructures.ParamType.Real,  (pObj) => pObj?.MagnitudeAtStart , (project, pObj, val) => pObj.MagnitudeAtStart = (double) val),
                    new ParamDefinition<LineLoadBase>(9,"Value - P@2", DataStructures.ParamType.Real,  (pObj) => pObj?.MagnitudeAtEnd , (project, pObj, val) => pObj.MagnitudeAtEnd = (double) val),
                    new ParamDefinition<LineLoadBase>(10,"Location", DataStructures.ParamType.Enum,  (pObj) => pObj?.Location , (project, pObj, val) => pObj.Location = (Enums.LineLoadLocation)val),
                    new ParamDefinition<LineLoadBase>(11,"Table of geometry", DataStructures.ParamType.SubTable,  GetGeometryTable , SetGeometry)
                }
            };
        }

        /// <summary>
        /// Builds row 0 ("Head") from the start node and row 1 ("End") from the end node. Each row
        /// has the same fixed Point Definition attributes (value "0", enum type "Standard"), and
        /// its columns are numbered 0 to 4 and then 22. Only the head row carries "Line" in Edge,
        /// while the end row's Edge is empty.
        /// </summary>
        private SubTable<LineLoadBase> GetGeometryTable(LineLoadBase load)
        {
            var subTable = new SubTable<LineLoadBase>();
            var rows = new List<Row<LineLoadBase>>();

            // The coordinate getters capture l rather than using their pObj argument, so they
            // always read the load passed to this method.
            var l = load as LineLoadFree;

            rows.Add(new Row<LineLoadBase>
            {
                Id = 0,
                Params = new List<ParamDefinition<LineLoadBase>>
                    {
                        new ParamDefinition<LineLoadBase>(0, "Node", DataStructures.ParamType.String, pObj => "Head"),
                        new ParamDefinition<LineLoadBase>(1, "Point Definition", DataStructures.ParamType.Custom, pObj => new List<CustomAttribute> { new CustomAttribute(this.XmlConstants.ValueElement, "0"), new CustomAttribute(this.XmlConstants.EnumTypeElement, "Standard") }),
                        new ParamDefinition<LineLoadBase>(2, "Coord X", DataStructures.ParamType.Real, pObj => l.Start.X),
                        new ParamDefinition<LineLoadBase>(3, "Coord Y", DataStructures.ParamType.Real, pObj => l.Start.Y),
                        new ParamDefinition<LineLoadBase>(4, "Coord Z", DataStructures.ParamType.Real, pObj => l.Start.Z),
                        new ParamDefinition<LineLoadBase>(22, "Edge", DataStructures.ParamType.String, pObj => "Line"),
                    }
            });

            rows.Add(new Row<LineLoadBase>
            {
                Id = 1,
                Params = new List<ParamDefinition<LineLoadBase>>
                    {
                        new ParamDefinition<LineLoadBase>(0, "Node", DataStructures.ParamType.String, pObj => "End"),
                        new ParamDefinition<LineLoadBase>(1, "Point Definition", DataStructures.ParamType.Custom, pObj=> new List<CustomAttribute> { new CustomAttribute(this.XmlConstants.ValueElement, "0"), new CustomAttribute(this.XmlConstants.EnumTypeElement, "Standard") }),
                        new ParamDefinition<LineLoadBase>(2, "Coord X", DataStructures.ParamType.Real, pObj => l.End.X),
                        new ParamDefinition<LineLoadBase>(3, "Coord Y", DataStructures.ParamType.Real, pObj => l.End.Y),
                        new ParamDefinition<LineLoadBase>(4, "Coord Z", DataStructures.ParamType.Real, pObj => l.End.Z),
                        new ParamDefinition<LineLoadBase>(22, "Edge", DataStructures.ParamType.String,pObj => ""),
                    }
            });

            // Exactly two rows are produced, and their order matches the row keys 0 and 1 that
            // SetGeometry reads.
            subTable.Rows = rows;
            return subTable;
        }

        /// <summary>
        /// The cell value's string form is taken as the load case name and looked up in the
        /// project's load cases at the moment the row is read.
        /// </summary>
        private void SetLoadCase(Project project, LineLoadBase lineLoad, object val)
        {
            // The lookup is made each time the setter runs, so a load case added to
            // project.LoadCases later is not picked up by loads already read.
            lineLoad.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
        }

        /// <summary>
        /// Expects the sub-table as a dictionary from row id to that row's parameters. Row 0 gives
        /// the start point and row 1 the end point, and each row needs at least three Real values.
        /// </summary>
        private void SetGeometry(Project project, LineLoadBase load, object val)
        {
            var list = val as Dictionary<int, List<Parameter>>;
            // A value that is not such a dictionary, or an empty one, leaves the load's geometry
            // and the project's nodes unchanged.
            if (list == null || !list.Any())
                return;

            // Only Real parameters are kept, so the first three reals of row 0 are taken as X, Y,
            // Z in file order; the string and custom columns are skipped. Values are parsed with
            // double.Parse under the invariant culture.
            var coords = list[0].Where(x => x.ParamType == DataStructures.ParamType.Real).Select(x => double.Parse(x.Value.ToString(), CultureInfo.InvariantCulture)).ToList();

            // Node ids come from the highest existing node id plus one, so the start node is added
            // to project.Nodes before the end id is computed; with a highest id of 4 the start
            // becomes 5 ("N-5") and the end 6 ("N-6").
            var nodeId = project.Nodes.Select(x => x.Value.Id).DefaultIfEmpty(0).Max() + 1;
            // Start and End are replaced with fresh nodes rather than matched to existing nodes at
            // the same coordinates.
            var line = load as LineLoadFree;
            line.Start = new Node(nodeId, "N-" + nodeId, coords[0], coords[1], coords[2]);
            project.Nodes.Add(line.Start);

            // The end row is parsed the same way as the start row: its first three Real values in
            // file order become X, Y and Z.
            coords = list[1].Where(x => x.ParamType == DataStructures.ParamType.Real).Select(x => double.Parse(x.Value.ToString(), CultureInfo.InvariantCulture)).ToList();
            nodeId = project.Nodes.Select(x => x.Value.Id).DefaultIfEmpty(0).Max() + 1;
            line.End = new Node(nodeId, "N-" + nodeId, coords[0], coords[1], coords[2]);
            // Each load read this way adds two nodes, so reading n free line loads grows
            // project.Nodes by 2n.
            project.Nodes.Add(line.End);
        }

        #endregion
    }
}
