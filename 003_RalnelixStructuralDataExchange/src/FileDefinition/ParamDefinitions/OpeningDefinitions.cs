/*
 * Maps a project's 2D openings to and from a table identified by the container name and guid. The
 * base class calls the overrides here to reach the project's openings, its deleted-openings
 * collection and the parameter table. Each parameter pairs a getter, used when writing, with a
 * setter, used when reading. The opening's points are written through a nested sub-table with one
 * row per point, and they are read back through the shared geometry setter in GeneralDefinitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.DataStructures;


namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    class OpeningDefinitions : DefinitionsBase<Member2dGeometries>
    {
        protected override string ContainerName { get; } = "EP_DSG_Elements.EP_OpenSlab.1";

        protected override string ContainerGuid { get; } = "{EBA9B148-F564-4DB1-9E2D-F1937FFA4523}";

        public OpeningDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<Member2dGeometries> GetProjectCollection(Project project)
        {
            return project.Member2dOpenings;
        }

        /// <summary>
        /// Deleted openings are kept apart from the main collection, in project.Deleted2dOpenings.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return project.Deleted2dOpenings;
        }

        protected override Table<Member2dGeometries> GetParamMap()
        {
            return GetOpeningsParamMap();
        }

        private Table<Member2dGeometries> GetOpeningsParamMap()
        {
            // The parameter ids 0 to 3 set the column order. Panel is written as 1 or 0. It is
            // read as true only when the value cast to int equals 1, so any other number reads as
            // false.
            return new Table<Member2dGeometries>()
            {
                TableGuid = "A369CBB3-7F4A-4B15-85B8-0417F246EA91",
                Name = "Opening",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<Member2dGeometries>>
                {
                    new ParamDefinition<Member2dGeometries>(0, "Name", ParamType.String,
                        pObj => pObj?.Name,
                        (project, member, val) => { member.Name = val.ToString(); }),

                    new ParamDefinition<Member2dGeometries>(1, "2D Member", ParamType.Reference,
                        pObj => pObj?.Member2d,
                        SetParentMember),

                    new ParamDefinition<Member2dGeometries>(2, "Table of geometry", ParamType.SubTable,
                        GetGeometryForOpenings,
                        SetGeometryOfOpening),

                    new ParamDefinition<Member2dGeometries>(3, "Panel", ParamType.Integer,
                        pObj => pObj.Panel ? 1 : 0,
                        (project, pObj, val) => pObj.Panel = (int)val == 1),
                }
            };
        }

        /// <summary>
        /// Resolves the parent member by name. The value's string form is compared
        /// case-insensitively with each entry's Name in project.Members2d, entries whose Value is
        /// null are skipped, and the first match in enumeration order is assigned. For example,
        /// "wall" matches a member named "Wall".
        /// </summary>
        private void SetParentMember(Project project, Member2dGeometries geometry, object val)
        {
            geometry.Member2d = project.Members2d.FirstOrDefault(x => x.Value?.Name.Equals(val.ToString(),
                StringComparison.OrdinalIgnoreCase) == true).Value;
        }

        private SubTable<Member2dGeometries> GetGeometryForOpenings(Member2dGeometries geometries)
        {
            List<Row<Member2dGeometries>> rows = new List<Row<Member2dGeometries>>();
            // Row ids are handed out in loop order, so they always run 0 to Count-1 and match the
            // point index.
            int rowId = 0;
            for (int i = 0; i < geometries.Count; i++)
            {
                // geometry is declared inside the loop, so each row's getter lambdas capture that
                // row's own point and ignore the pObj argument passed to them.
                Member2dGeometry geometry = geometries.Get(i);
                Row<Member2dGeometries> row = new Row<Member2dGeometries>()
                {
                    Id = rowId++,
                    Params = new List<ParamDefinition<Member2dGeometries>>(),
                };

                // Only row 0 carries the Closed Curve flag, written as 1 or 0. For example, three
                // points give rows 0, 1 and 2: row 0 has three parameters, and rows 1 and 2 have
                // two each.
                if (i == 0)
                {
                    row.Params.Add(new ParamDefinition<Member2dGeometries>(0, "Closed Curve", ParamType.Real,
                       pObj => geometry.ClosedCurve ? 1 : 0));
                }

                // Every row has a Node reference and an edge Type, taken from that point's Node
                // and Edge.
                row.Params.Add(new ParamDefinition<Member2dGeometries>(1, "Node", ParamType.Reference,
                    pObj => geometry.Node));

                row.Params.Add(new ParamDefinition<Member2dGeometries>(2, "Type", ParamType.Enum,
                    pObj => geometry.Edge));

                rows.Add(row);
            }

            // With zero geometries the loop never runs, and the sub-table has an empty row list.
            return new SubTable<Member2dGeometries>()
            {
                Rows = rows
            };
        }

        /// <summary>
        /// Passes the project, the raw sub-table value and the target geometries collection to
        /// GeneralDefinitions.SetGeometry, which is shared with other definitions.
        /// </summary>
        private void SetGeometryOfOpening(Project project, Member2dGeometries geometries, object arg3)
        {
            GeneralDefinitions.SetGeometry(project, arg3, geometries);
        }
    }
}
