/*
 * Maps point loads acting on structural nodes between the project model and an exchange table, in
 * the same pattern as the line point-load definitions. GetParamMap returns a Table whose entries
 * pair a column index with a getter on PointLoadBase and a setter taking the project, the load and
 * the read value. SetParentNode and SetLoadCase resolve names against project.Nodes and
 * project.LoadCases. The shared PointLoads collection is narrowed to PointLoadPoint entries for
 * writing, matching IsValidObject and CreateInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.DataExchange.Utilities;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class PointLoadPointDefinitions : DefinitionsBase<PointLoadBase>
    {

        protected override string ContainerName { get; } = "DataAddLoad.EP_PointForcePoint.1";

        protected override string ContainerGuid { get; } = "{F8371A21-F459-11D4-94D3-000000000000}";
        
        public PointLoadPointDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<PointLoadBase> GetProjectCollection(Project project)
        {
            return project.PointLoads;
        }
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        protected override IEnumerable<KeyValuePair<string, PointLoadBase>> GetProjectCollectionForWrite(Project project)
        {
            // Line point loads sit in the same PointLoads collection, so they are excluded here.
            return project.PointLoads.Where(x => x.Value is PointLoadPoint);
        }

        protected override Table<PointLoadBase> GetParamMap()
        {
            return GetPointLoadPointsParamMap();
        }

        private Table<PointLoadBase> GetPointLoadPointsParamMap()
        {
            // Indices run 0 to 7 without gaps. The Name setter prefixes N, so a read value 12
            // becomes N12. Type always becomes BaseLoadType.Load whatever the value. Inputted load
            // has no getter, and its setter stores the value's text after casting to
            // PointLoadPoint, which throws NullReferenceException for another load type. Value - F
            // uses double.Parse under the current culture, and the enum columns use Enum.Parse,
            // which throws on text that matches no name or number.
            return new Table<PointLoadBase>
            {
                TableGuid = "D34EEB7C-2DFF-4978-995A-537DA7AD37CA",
                Name = "Point forces in node",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = x => x is PointLoadPoint,
                CreateInstance = () => new PointLoadPoint(),
                Params = new List<ParamDefinition<PointLoadBase>>()
                {
                    new ParamDefinition<PointLoadBase>(0,"Reference Table", ParamType.SubTable, pObj =>
                        GeneralDefinitions.GetStructNodeReferenceTable<PointLoadBase>(
                            (pObj as PointLoadPoint)?.Node?.Id,
                            (pObj as PointLoadPoint)?.Node?.Name), SetParentNode),
                    new ParamDefinition<PointLoadBase>(1,"Name",ParamType.String,pObj => pObj?.Name,
                        (project, pObj, val) => { pObj.Name = "N" + val; }),
                    new ParamDefinition<PointLoadBase>(2,"Load Case", ParamType.Reference, pObj => pObj?.LoadCase,
                        SetLoadCase),
                    new ParamDefinition<PointLoadBase>(3,"Direction", ParamType.Enum,
                        pObj => pObj?.Direction, SetPointLoadDirection),
                    new ParamDefinition<PointLoadBase>(4,"Type", ParamType.Enum, pObj => pObj?.LoadType,
                        (project, pObj, val) => { pObj.LoadType = BaseLoadType.Load; }),
                    new ParamDefinition<PointLoadBase>(5,"Value - F", ParamType.Real, pObj => pObj?.MagnitudeAtStart,
                        (project, pObj, val) => { pObj.MagnitudeAtStart = double.Parse(val.ToString()); }),
                    new ParamDefinition<PointLoadBase>(6,"System", ParamType.Enum, pObj => pObj?.System,
                        (project, pObj, val) => { pObj.System = (PointLoadFreeSystem)Enum.Parse(typeof(PointLoadFreeSystem), val.ToString()); }),
                    new ParamDefinition<PointLoadBase>(7,"Inputted load", ParamType.Reference, null,
                        (project, pObj, val) => { (pObj as PointLoadPoint).InputtedLoad = val.ToString(); }),
                    }
            };
        }

        private void SetPointLoadDirection(Project project, PointLoadBase pObj, object val)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for text that is
            // neither a PointLoadDirection name nor a number.
            pObj.Direction = (PointLoadDirection) Enum.Parse(typeof(PointLoadDirection), val.ToString());
        }

        private void SetLoadCase(Project project, PointLoadBase pointLoad, object val)
        {
            // The value's text is used as a load case name in project.LoadCases.
            pointLoad.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
        }

        /// <summary>
        /// Any value other than a non-empty Dictionary&lt;int, List&lt;Parameter&gt;&gt; leaves
        /// Node unchanged. Only the first entry counts, and the Value of its last Parameter is
        /// taken as the node name and looked up in project.Nodes. An empty list makes Last throw
        /// InvalidOperationException.
        /// </summary>
        private void SetParentNode(Project project, PointLoadBase pointLoad, object val)
        {
            if (!(val is Dictionary<int, List<Parameter>> nodeRefDictionary) || !nodeRefDictionary.Any())
            {
                return;
            }
            var nodeRef = nodeRefDictionary.First().Value;

            (pointLoad as PointLoadPoint).Node = project.Nodes.FirstOrDefaultWithName(nodeRef.Last().Value.ToString());
        }

        
    }
}
