/*
 * Maps structural nodes onto an exchange table with a name and X, Y and Z coordinates. The base
 * receives the node container name and GUID, the project's node collection and its deleted-node
 * collection.
 */
namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    using System.Collections.Generic;
    using BaseClasses;
    using DataExchange.DataStructures;
    using ModelData;
    using FileDefinition.Table;
    using FileDefinition.Utils;

    internal class NodeDefinitions : DefinitionsBase<Node>
    {
        protected override string ContainerName { get; } = "EP_DSG_Elements.EP_StructNode.1";
        protected override string ContainerGuid { get; } = "{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}";

        /// <summary>
        /// Only forwards the XML constants to the base.
        /// </summary>
        public NodeDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<Node> GetProjectCollection(Project project)
        {
            return project.Nodes;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Deleted nodes are kept in DeletedNodes, apart from the live Nodes collection.
            return project.DeletedNodes;
        }

        protected override Table<Node> GetParamMap()
        {
            return GetNodeParamMap();
        }

        /// <summary>
        /// Public, unlike the private support builder, and returns a fresh table on every call. No
        /// validity predicate is set, so no node is filtered out by one.
        /// </summary>
        public Table<Node> GetNodeParamMap()
        {
            return new Table<Node>()
            {
                TableGuid = "770BB6FB-B921-4EDA-A63B-554DBBE9A860",
                Name = "Node",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<Node>>()
                {
                    new ParamDefinition<Node>(
                        (int)AttributeIdNode.Name,
                        "Name",
                        ParamType.String,
                        p => p?.Name,
                        (proj, pObj, val) => { pObj.Name = val.ToString(); }),
                    new ParamDefinition<Node>(
                        (int)AttributeIdNode.CoordX, 
                        "Coord X",
                        ParamType.Real,
                        p => p?.X,
                        (proj, pObj, val) => { pObj.X = (double)val; }),
                    new ParamDefinition<Node>(
                        (int)AttributeIdNode.CoordY,
                        "Coord Y",
                        ParamType.Real,
                        p => p?.Y,
                        (proj, pObj, val) => { pObj.Y = (double)val; }),
                    new ParamDefinition<Node>(
                        (int)AttributeIdNode.CoordZ,
                        "Coord Z",
                        ParamType.Real,
                        p => p?.Z,
                        (proj, pObj, val) => { pObj.Z = (double)val; })
                }
            };
        }
    }
}
