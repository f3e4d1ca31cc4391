/*
 * Describes how Layer objects map to a named table: each parameter gets a numeric index, a name, a
 * string type, a getter that reads the layer and a setter that writes a value back onto it.
 */
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using System.Collections.Generic;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{ 
    public static class LayerDefinition
    {
        /// <summary>
        /// Each call builds a new Table and a new Params list, so callers can change the result
        /// without affecting other callers.
        /// </summary>
        public static Table<Layer> GetLayerParamMap()
        {
            return new Table<Layer>()
            {
                TableName = "EP_DSG_Elements.EP_DataLayer.1",
                TableGuid = "EC2116F5-80FA-42DF-B417-A7468A8EC9AC",
                Name = "Layer",
                ContainerName = "EP_DSG_Elements.EP_DataLayer.1",
                ContainerGuid = "{D3885EC4-BAE5-11D4-B3FA-00104BC3B531}",
                Params = new List<ParamDefinition<Layer>>()
                {
                    new ParamDefinition<Layer>(0
                                           , "Name"
                                           , ParamType.String
                                           , p=>p?.Name
                                           , (proj,pObj,val)=>pObj.Name=(val.ToString())),

                    new ParamDefinition<Layer>(1
                                            , "Comment"
                                            , ParamType.String
                                            , p=>p?.Comment
                                            , (proj,pObj,val)=>pObj.Comment=(val.ToString()))
                }
            };
        }
    }
}
