/*
 * Maps surface supports of a project to and from an exchange table. On import each support is
 * linked to two other project items: its parent 2D member, which comes from a reference sub-table
 * and is matched by name, and its subsoil, which is matched by id. The base definition class takes
 * the items from project.SurfaceSupports and uses GetParamMap for each one.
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
    internal class SurfaceSupportDefinition : DefinitionsBase<SurfaceSupport>
    {
        protected override string ContainerName { get; } = "DataAddSupport.EP_SurfaceSupportSurface.1";
        protected override string ContainerGuid { get; } = "{1F4C3BA2-9235-4C0B-A940-4C72C9B59C30}";
        public SurfaceSupportDefinition(IXmlConstants xmlConstants) : base(xmlConstants) { }
        protected override ProjectCollectionBase<SurfaceSupport> GetProjectCollection(Project project) => project.SurfaceSupports;
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Surface supports supply no deleted-items collection, so null is returned.
            return null;
        }
        protected override Table<SurfaceSupport> GetParamMap()
        {
            // Column 0 is a sub-table that refers to the parent 2D member by id and name, both
            // null when there is no member. Column 4 exports the SubSoil object itself as a strong
            // reference, and SetSubSoil imports it by id.
            return new Table<SurfaceSupport>
            {
                TableGuid = "B37E8439-BB21-4D3D-8A3D-FA4A5CF7D4F7", Name = "Surface supports on surface", TableName = ContainerName, ContainerName = ContainerName, ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<SurfaceSupport>>
                {
                    new ParamDefinition<SurfaceSupport>(0, "Reference Table", ParamType.SubTable , pObj =>  GeneralDefinitions.Get2DMemberReferenceTable<SurfaceSupport>(pObj?.Member?.Id, pObj?.Member?.Name), SetParentMember),
                    new ParamDefinition<SurfaceSupport>(1, "Name", ParamType.String,pObj =>  pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<SurfaceSupport>(3, "Type", ParamType.Enum, pObj => pObj?.Type, (project, pObj, val) => pObj.Type = (SurfaceSupportType) val),
                    new ParamDefinition<SurfaceSupport>(4, "Subsoil", ParamType.StrongReference, pObj => pObj?.SubSoil, SetSubSoil),
                }
            };
        }
        /// <summary>
        /// Sets the subsoil; an id with no match leaves SubSoil null.
        /// </summary>
        private void SetSubSoil(Project project, SurfaceSupport arg2, object arg3)
        {
            // The value is turned into a string before matching, so a boxed 5 and the string "5"
            // look up the same id.
            arg2.SubSoil = project.SubSoils.FirstOrDefaultWithId(arg3.ToString());
        }
        private void SetParentMember(Project project, SurfaceSupport surfaceSupport, object val)
        {
            // A value that is not a dictionary, or an empty one, returns early and keeps the
            // current Member.
            if (!(val is Dictionary<int, List<Parameter>> subTable) || !subTable.Any())
            {
                return;
            }

            // Only the first row is used, and the value of its last parameter is taken as the
            // member name.
            var param = subTable.First().Value;
            // The lookup is by name in project.Members2d, unlike storey allocations, which look up
            // by key in both member collections.
            surfaceSupport.Member = project.Members2d.FirstOrDefaultWithName(param.Last().Value.ToString());
        }
    }
}
