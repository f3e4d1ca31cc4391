/*
 * Describes how pad foundation objects map to a named, GUID-tagged exchange-file table, for the
 * DefinitionsBase machinery to read and write. The base class gets three things from it: the
 * project's FoundationBlocks collection, no deleted-items collection, and a table of parameter
 * definitions. Each definition pairs a column index and header with a getter and, for some
 * columns, a setter.
 */
using System;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class FoundationBlockDefinitions : DefinitionsBase<FoundationBlock>
    {
        protected override string ContainerName { get; } = "DataLibTortetra.EP_FoundationBlock.1";
        protected override string ContainerGuid { get; } = "{606E4A47-7762-11D4-A3FA-000000000000}";

        /// <summary>
        /// materials defaults to null, so callers may build this definition without a material
        /// library; whatever is passed is kept in MaterialCollection.
        /// </summary>
        public FoundationBlockDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Material> materials = null)
            : base(xmlConstants)
        {
            MaterialCollection = materials;
        }

        protected override ProjectCollectionBase<FoundationBlock> GetProjectCollection(Project project)
        {
            return project.FoundationBlocks;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Returning null gives the base class no deleted-items collection to work with for
            // foundation blocks.
            return null;
        }

        protected override Table<FoundationBlock> GetParamMap()
        {
            // Delegates to the private builder, which constructs a new Table on every call.
            return GetNodalSupportsParamMap();
        }

        /// <summary>
        /// Holds the library given to the constructor and can be null when none was passed.
        /// </summary>
        private ProjectCollectionBase<Material> MaterialCollection { get; set; }

        #region param maps

        private Table<FoundationBlock> GetNodalSupportsParamMap()
        {
            // Columns 0 to 3 and 11 to 12 have setters that write the file value back; h2, h3, a,
            // b and Material (4 to 7 and 10) have only getters. Real setters turn val into text
            // and parse it with double.Parse. The enum setters unbox val directly, so it must hold
            // that enum or its underlying integer type. Getters use ?., so a null object yields
            // null instead of throwing. Index numbering jumps from 7 to 10.
            return new Table<FoundationBlock>()
            {
                TableGuid = "7F85C984-A577-4733-915C-C67924139140",
                Name = "Pad foundations",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<FoundationBlock>>() {
                    new ParamDefinition<FoundationBlock>(0, "Name", ParamType.String, pObj=> pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<FoundationBlock>(1, "A", ParamType.Real, pObj=> pObj?.A, (project, pObj, val) => pObj.A = double.Parse(val.ToString())),
                    new ParamDefinition<FoundationBlock>(2, "B", ParamType.Real, pObj=> pObj?.B, (project, pObj, val) => pObj.B = double.Parse(val.ToString())),
                    new ParamDefinition<FoundationBlock>(3, "h1", ParamType.Real, pObj=> pObj?.H1, (project, pObj, val) => pObj.H1 = double.Parse(val.ToString())),
                    new ParamDefinition<FoundationBlock>(4, "h2", ParamType.Real, pObj=> pObj?.H2),
                    new ParamDefinition<FoundationBlock>(5, "h3", ParamType.Real, pObj=> pObj?.H3),
                    new ParamDefinition<FoundationBlock>(6, "a", ParamType.Real, pObj=> pObj?.A1),
                    new ParamDefinition<FoundationBlock>(7, "b", ParamType.Real, pObj=> pObj?.A2),
                    #region Properties
                    new ParamDefinition<FoundationBlock>(10, "Material", ParamType.Reference, pObj=> pObj?.Material),
                    new ParamDefinition<FoundationBlock>(11, "Type", ParamType.Enum, pObj=> pObj?.Type, (project, pObj, val) => pObj.Type = (FoundationBlockType)val),
                    new ParamDefinition<FoundationBlock>(12, "Cast condition", ParamType.Enum, pObj=> pObj?.CastCondition, (project, pObj, val) => pObj.CastCondition = (FoundationBlockCastCondition)val),
                    #endregion Properties
                }
            };
        }

        #endregion param maps
    }
}
