/*
 * Maps layers between project.Layers and the layer data table by supplying the container name, a
 * four-column parameter map and the collection that the base class reads into and writes from.
 * Layers have no deleted-items collection, so writing passes null for it.
 */
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using Project = Ralnelix.Structural.ModelData.Project;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class LayerDefinition : DefinitionsBase<Layer>
    {
        /// <summary>
        /// CanParse compares the incoming container text with this value, and GetParamMap repeats
        /// the same text as the table name and container name, so the copies have to change
        /// together.
        /// </summary>
        protected override string ContainerName { get; } = "EP_DSG_Elements.EP_DataLayer.1";
        protected override string ContainerGuid { get; } = "{D3885EC4-BAE5-11D4-B3FA-00104BC3B531}";

        public LayerDefinition(IXmlConstants xmlConstants):base(xmlConstants)
        {

        }
        
        protected override ProjectCollectionBase<Layer> GetProjectCollection(Project project)
        {
            return project.Layers;
        }
        
        /// <summary>
        /// GetContentToWrite passes this null straight to the table writer as the deleted-items
        /// argument.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        /// <summary>
        /// A new map is built on each call, so a load and a write each get their own instance.
        /// </summary>
        protected override Table<Layer> GetParamMap()
        {
            var tableName = "EP_DSG_Elements.EP_DataLayer.1";
            // Columns are indexed 0 to 3. Name and Comment are strings, and on read the value is
            // turned into text with ToString. The two flags are written as 1 or 0. On read, the
            // value is cast to int and only 1 gives true, so 0, 2 or -1 all read as false. A value
            // that is not a boxed int makes the cast throw.
            return new Table<Layer>()
            {
                TableName = tableName,
                TableGuid = "EC2116F5-80FA-42DF-B417-A7468A8EC9AC",
                Name = "Layer",
                ContainerName = "EP_DSG_Elements.EP_DataLayer.1",
                ContainerGuid = "{D3885EC4-BAE5-11D4-B3FA-00104BC3B531}",
                Params = new List<ParamDefinition<Layer>>()
                {
                    new ParamDefinition<Layer>(0,
                        "Name",
                        ParamType.String,
                        p => p?.Name,
                        (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<Layer>(1,
                        "Comment",
                        ParamType.String,
                        p => p?.Comment,
                        (project, pObj, val) => pObj.Comment = val.ToString()),
                    new ParamDefinition<Layer>(2,
                        "Structural model only",
                        ParamType.Integer,
                        pObj => pObj.StructuralModelOnly ? 1 : 0,
                        (project, pObj, val) => pObj.StructuralModelOnly = (int)val == 1),
                    new ParamDefinition<Layer>(3,
                        "Current used activity",
                        ParamType.Integer,
                        pObj => pObj.CurrentUsedActivity ? 1 : 0,
                        (project, pObj, val) => pObj.CurrentUsedActivity = (int)val == 1),
                    
                }
            };
        }
    }
}
