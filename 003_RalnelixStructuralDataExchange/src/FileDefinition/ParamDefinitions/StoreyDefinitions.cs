/*
 * Maps the storeys of a project to and from a tabular exchange format. The base definition class
 * takes storeys from project.Storeys and reads or writes each one through the table that
 * GetParamMap returns. Scalar fields map one-to-one to numbered parameters, and booleans travel as
 * the integers 1 or 0. The member allocations of a storey travel as a nested sub-table:
 * GetStoreyAllocation builds it on export and SetStoreyAllocation reads it back on import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Parameter = Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions.Parameter;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class StoreyDefinitions : DefinitionsBase<Storey>
    {
        /// <summary>
        /// These fixed identifiers are copied into the table header, so the table and the container
        /// share one name.
        /// </summary>
        protected override string ContainerName { get; } = "EP_DSG_Elements.EP_StoreyMan.1";
        protected override string ContainerGuid { get; } = "{071CA49E-0D4A-4AE1-8F6F-C0A97E89D576}";
        public StoreyDefinitions(IXmlConstants xmlConstants) : base(xmlConstants) { }
        protected override ProjectCollectionBase<Storey> GetProjectCollection(Project project) => project.Storeys;
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Storeys supply no deleted-items collection, so null is returned.
            return null;
        }
        protected override Table<Storey> GetParamMap() => GetStoreyParamMap();

        private Table<Storey> GetStoreyParamMap()
        {
            // Parameter ids are the keys used in the file, not list positions; they run 0, then 2
            // through 8. A flag is read back as true only when its value is exactly 1, so 2 or -1
            // becomes false. The setters unbox with a direct cast, so flags need a boxed int and
            // reals a boxed double.
            return new Table<Storey>
            {
                TableGuid = "D3634BAD-E68D-44AC-A570-B32AFB4FFD8E",
                Name = "Storey",
                TableName = ContainerName, ContainerName = ContainerName, ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<Storey>>
                {
                    new ParamDefinition<Storey>(0, "Name", ParamType.String, pObj =>  pObj.Name,
                        (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<Storey>(2, "Z-Bottom", ParamType.Real, pObj => pObj.ZBottom,
                        (project, pObj, val) => pObj.ZBottom = (double) val),
                    new ParamDefinition<Storey>(3, "Height", ParamType.Real, pObj => pObj.Height,
                        (project, pObj, val) => pObj.Height = (double) val),
                    new ParamDefinition<Storey>(4, "Allocation type", ParamType.Enum, pObj => pObj.AllocationType,
                        (project, pObj, val) => pObj.AllocationType = (AllocationType) val),
                    new ParamDefinition<Storey>(5, "Include members on top", ParamType.Integer, pObj => pObj.IncludeMembersOnTop?1:0,
                        (project, pObj, val) => pObj.IncludeMembersOnTop = (int)val == 1),
                    new ParamDefinition<Storey>(6, "Include members on bottom", ParamType.Integer, pObj => pObj.IncludeMembersOnBottom ? 1 : 0,
                        (project, pObj, val) => pObj.IncludeMembersOnBottom = (int)val == 1),
                    new ParamDefinition<Storey>(7, "Current used activity", ParamType.Integer, pObj => pObj.CurrentUsedActivity ? 1 : 0,
                        (project, pObj, val) => pObj.CurrentUsedActivity = (int)val == 1),
                    new ParamDefinition<Storey>(8, "Storey allocation", ParamType.SubTable, GetStoreyAllocation, SetStoreyAllocation)
                }
            };
        }

        private SubTable<Storey> GetStoreyAllocation(Storey arg)
        {
            var subTable = new SubTable<Storey>();
            // Rows are numbered by position from 0, so row ids are 0, 1, 2 and so on, whatever
            // each allocation's own Id is.
            var i = 0;
            foreach (var sa in arg.StoreyAllocations)
            {
                // The getters ignore pObj and read the captured allocation sa, and their setters
                // are null, so import goes through SetStoreyAllocation instead. Ref carries two
                // attributes: sa.Id as the reference id and sa.Ref as the reference name.
                subTable.Rows.Add(new Row<Storey>
                {
                    Id = i++,
                    Params = new List<ParamDefinition<Storey>>()
                    {
                        new ParamDefinition<Storey>(2, "Ref", ParamType.Custom, pObj =>  new List<CustomAttribute>()
                            {
                                new CustomAttribute( XmlConstants.ReferenceIdElement, sa.Id.ToString()),
                                new CustomAttribute(XmlConstants.ReferenceNameElement, sa.Ref.ToString()),
                            }, null),
                        new ParamDefinition<Storey>(3, "RefName", ParamType.String, pObj =>  sa.RefName, null),
                    }
                });
            }
            return subTable;
        }
        private void SetStoreyAllocation(Project project, Storey storey, object val)
        {
            // Any value that is not a non-empty row dictionary returns early and leaves the
            // existing allocations untouched.
            if (!(val is Dictionary<int, List<Parameter>> subTable) || !subTable.Any())
            {
                return;
            }
            // Otherwise the whole list is replaced, not merged.
            storey.StoreyAllocations = new List<StoreyAllocation>();
            foreach (var row in subTable)
            {
                // Ref and RefName come from parameters 2 and 3, the ids GetStoreyAllocation
                // writes; a missing parameter or a null value gives "".
                var storeyAllocation = new StoreyAllocation
                {
                    Ref = row.Value.FirstOrDefault(x => x.Id == 2)?.Value?.ToString() ?? "",
                    RefName = row.Value.FirstOrDefault(x => x.Id == 3)?.Value?.ToString() ?? "",
                };
                // RefName is looked up in project.Members first, then in project.Members2d, and
                // the Id is 0 if neither matches; for example, a RefName found only in Members2d
                // with Id 7 gives 7.
                storeyAllocation.Id = project.Members.FirstOrDefaultWithKey(storeyAllocation.RefName)?.Id ?? project.Members2d.FirstOrDefaultWithKey(storeyAllocation.RefName)?.Id ?? 0;
                storey.StoreyAllocations.Add(storeyAllocation);
            }
        }
    }
}
