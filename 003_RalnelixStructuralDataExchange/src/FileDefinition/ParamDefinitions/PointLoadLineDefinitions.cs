/*
 * Maps point loads on beam members between the project model and an exchange table. GetParamMap
 * builds a Table whose entries pair a column index with a getter that reads a PointLoadBase and a
 * setter that takes the project, the load and the read value. The private Set methods resolve
 * names against the project's members and load cases. The node point-load definitions share
 * project.PointLoads, so writing is narrowed to PointLoadLine entries, and IsValidObject and
 * CreateInstance bind the table to that type.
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
    internal class PointLoadLineDefinitions : DefinitionsBase<PointLoadBase>
    {

        /// <summary>
        /// The container name also serves as the table's TableName and ContainerName in
        /// GetPointLoadLinesParamMap.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddLoad.EP_PointForceLine.1";

        protected override string ContainerGuid { get; } = "{BC16B3C2-F464-11D4-94D3-000000000000}";

        public PointLoadLineDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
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
            // PointLoads holds both line and node point loads, so only PointLoadLine values pass
            // through here; node loads are selected by the point-load node definitions.
            return project.PointLoads.Where(x=> x.Value is PointLoadLine);
        }

        protected override Table<PointLoadBase> GetParamMap()
        {
            return GetPointLoadLinesParamMap();
        }

        private Table<PointLoadBase> GetPointLoadLinesParamMap()
        {
            // Indices jump from 0 to 4 and then run to 13. The setters assume pObj is a
            // PointLoadLine, as CreateInstance makes it, and the as-casts at indices 11 to 13
            // throw NullReferenceException for another type. The Name setter prefixes M, so a read
            // value 7 becomes M7, while the getter returns the name unchanged. Type ignores its
            // value and always sets BaseLoadType.Load. Angle yields an empty string and has no
            // setter. Real columns use double.Parse on the value's text under the current culture,
            // and enum columns use Enum.Parse, which throws on unknown text.
            return new Table<PointLoadBase>
            {
                TableGuid = "6B7E0DA9-5998-481C-BA78-D92776B997CF",
                Name = "Point forces on beam",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = x => x is PointLoadLine,
                CreateInstance = () => new PointLoadLine(),
                Params = new List<ParamDefinition<PointLoadBase>>()
                {
                    new ParamDefinition<PointLoadBase>(0,"Reference Table", ParamType.SubTable, pObj =>
                        GeneralDefinitions.GetBeamReferenceTable<PointLoadBase>(
                            (pObj as PointLoadLine)?.Member?.Id,
                            (pObj as PointLoadLine)?.Member?.Name), SetParentMember),
                    new ParamDefinition<PointLoadBase>(4,"Name",ParamType.String,pObj => pObj?.Name,
                        (project, pObj, val) => { pObj.Name = "M" + val; }),
                    new ParamDefinition<PointLoadBase>(5,"Load Case", ParamType.Reference, pObj => pObj?.LoadCase, 
                        SetLoadCase),
                    new ParamDefinition<PointLoadBase>(6,"Direction", ParamType.Enum, 
                        pObj => pObj?.Direction, SetPointLoadDirection),
                    new ParamDefinition<PointLoadBase>(7,"Type", ParamType.Enum, pObj => pObj?.LoadType, 
                        (project, pObj, val) => { pObj.LoadType = BaseLoadType.Load; }),
                    new ParamDefinition<PointLoadBase>(8,"Angle [deg]", ParamType.String, pObj => "", null),
                    new ParamDefinition<PointLoadBase>(9,"Value - F", ParamType.Real, pObj => pObj?.MagnitudeAtStart,
                        (project, pObj, val) => { pObj.MagnitudeAtStart = double.Parse(val.ToString()); }),
                    new ParamDefinition<PointLoadBase>(10,"System", ParamType.Enum, pObj => pObj?.System,
                        (project, pObj, val) => { pObj.System = (PointLoadFreeSystem)Enum.Parse(typeof(PointLoadFreeSystem), val.ToString()); }),
                    new ParamDefinition<PointLoadBase>(11,"Coord. definition", ParamType.Enum, pObj => (pObj as PointLoadLine)?.CSDefinition,
                        (project, pObj, val) => {( pObj as PointLoadLine).CSDefinition = (CoordinateSystemType) Enum.Parse(typeof(CoordinateSystemType), val.ToString()); }),
                    new ParamDefinition<PointLoadBase>(12,"Position X", ParamType.Real, pObj => (pObj as PointLoadLine)?.PositionX,
                        (project, pObj, val) => {( pObj as PointLoadLine).PositionX = double.Parse(val.ToString()); }),
                    new ParamDefinition<PointLoadBase>(13,"Origin", ParamType.Enum, pObj => (pObj as PointLoadLine)?.Origin,
                        (project, pObj, val) => {( pObj as PointLoadLine).Origin = (MemberEnd)Enum.Parse(typeof(MemberEnd), val.ToString()); }),
                    }
            };
        }

        
        /// <summary>
        /// Any value that is not a non-empty Dictionary&lt;int, List&lt;Parameter&gt;&gt; leaves
        /// Member as it was. Only the first entry is used, and the Value of its last Parameter is
        /// the member name looked up in project.Members. An empty list makes Last throw
        /// InvalidOperationException.
        /// </summary>
        private void SetParentMember(Project project, PointLoadBase pointLoad, object val)
        {
            if (!(val is Dictionary<int, List<Parameter>> memberRefDictionary) || !memberRefDictionary.Any())
            {
                return;
            }
            var memberRef = memberRefDictionary.First().Value;

            (pointLoad as PointLoadLine).Member = project.Members.FirstOrDefaultWithName(memberRef.Last().Value.ToString());
        }

        private void SetPointLoadDirection(Project project, PointLoadBase pObj, object val)
        {
            // Enum.Parse matches the text against PointLoadDirection names or numbers and throws
            // ArgumentException when neither fits.
            pObj.Direction = (PointLoadDirection) Enum.Parse(typeof(PointLoadDirection), val.ToString());
        }

        private void SetLoadCase(Project project, PointLoadBase pointLoad, object val)
        {
            // The value's text is used as a load case name in project.LoadCases.
            pointLoad.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
        }


        
    }
}
