/*
 * Maps LoadGroup objects to and from the "Load group" table through the DefinitionsBase machinery,
 * with four parameters: name, relation, load kind and an integer load type. Building the param map
 * stores the table in a field. The ObjectCreated hook later uses that field to check whether the
 * source XML element actually contains the type parameter. If it does not, LoadType is set to -1
 * so that a missing value is not taken as a real type.
 */
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class LoadGroupDefinitions : DefinitionsBase<LoadGroup>
    {
        /// <summary>
        /// Set by GetLoadGroupsParamMap and read by ObjectCreated, so the map must be built before
        /// any object is created from XML.
        /// </summary>
        Table<LoadGroup> _table;

        protected override string ContainerName { get; } = "DataSetTortetra.EP_LoadGroup.1";
        protected override string ContainerGuid { get; } = "{F9D4AA72-49D5-11D4-A3CF-000000000000}";

        public LoadGroupDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }
        
        protected override ProjectCollectionBase<LoadGroup> GetProjectCollection(Project project)
        {
            return project.LoadGroups;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        protected override Table<LoadGroup> GetParamMap()
        {
            return GetLoadGroupsParamMap();
        }

        private Table<LoadGroup> GetLoadGroupsParamMap()
        {
            _table = new Table<LoadGroup>()
            {
                TableGuid = "1B9052A8-BF44-4861-B9FC-34A7DC9BF739",
                Name = "Load group",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new System.Collections.Generic.List<ParamDefinition<LoadGroup>>()
                {
                    new ParamDefinition<LoadGroup>(0, "Name", ParamType.String,
                        pObj => pObj?.Name,
                        (project, pObj, val) => pObj.Name = val.ToString()),

                    new ParamDefinition<LoadGroup>(1, "Relation", ParamType.Enum,
                        pObj => pObj?.Relation,
                        (project, pObj, val) => pObj.Relation = (LoadGroupRelation)val),

                    new ParamDefinition<LoadGroup>(2, "Load", ParamType.Enum,
                        pObj => pObj?.LoadGroupType,
                        (project, pObj, val) => pObj.LoadGroupType = (LoadGroupType)val),

                    new ParamDefinition<LoadGroup>(3, "Type", ParamType.Integer,
                        pObj => pObj?.LoadType,
                        SetLoadType)
                },
                ObjectCreated = ObjectCreated
            };

            return _table;
        }

        /// <summary>
        /// Workaround to not have ALWAYS imported if its not set in the XML
        /// </summary>
        private void ObjectCreated(Project project, LoadGroup loadGroup, System.Xml.Linq.XElement xElement)
        {
            // Builds the element name from the ParamElement prefix plus the Type parameter's id
            // and searches all descendants; no match means the file gave no type.
            if (xElement.Descendants(NameSpace + $"{XmlConstants.ParamElement}{_table.Params[3].ParamId}").FirstOrDefault() == null)
            {
                loadGroup.LoadType = -1;
            }
        }

        private void SetLoadType(Project arg1, LoadGroup pObj, object val)
        {
            // The unboxing cast throws InvalidCastException unless val is a boxed int.
            pObj.LoadType = (int)val;
        }
    }
}
