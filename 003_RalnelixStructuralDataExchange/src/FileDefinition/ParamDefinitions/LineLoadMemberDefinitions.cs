/*
 * Converts member line loads to and from a table of numbered parameters stored under one named
 * data-exchange container. The overrides give the base class the project's line loads, a write set
 * limited to LineLoadMember entries, no deleted-items collection, and a parameter table whose
 * getter and setter lambdas handle each column. The load-case and parent-member setters look names
 * up in the project's load cases and members, so those collections must be filled before loads are
 * read in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class LineLoadMemberDefinitions : DefinitionsBase<LineLoadBase>
    {
        /// <summary>
        /// The container name also serves as the table and container name inside the parameter
        /// table, keeping reads and writes on the same container.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddLoad.EP_LineForceLine.1";
        protected override string ContainerGuid { get; } = "{BC16B3C6-F464-11D4-94D3-000000000000}";

        public LineLoadMemberDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
            
        }

        /// <summary>
        /// The whole LineLoads collection is returned here, so it can hold line load kinds other
        /// than LineLoadMember; only the write path filters them.
        /// </summary>
        protected override ProjectCollectionBase<LineLoadBase> GetProjectCollection(Project project)
        {
            return project.LineLoads;
        }


        protected override IEnumerable<KeyValuePair<string, LineLoadBase>> GetProjectCollectionForWrite(Project project)
        {
            // Only entries whose value is a LineLoadMember are written, so other line load kinds
            // in the same collection are skipped for this container.
            return project.LineLoads.Where(x => x.Value is LineLoadMember);
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Null stands for no deleted-items collection for this container.
            return null;
        }

        /// <summary>
        /// Delegates to the builder below, which creates a new table on each call.
        /// </summary>
        protected override Table<LineLoadBase> GetParamMap()
        {
            return GetLineLoadsParamMap();
        }

        private Table<LineLoadBase> GetLineLoadsParamMap()
        {
            // IsValidObject and CreateInstance limit the table to LineLoadMember, which the
            // setters rely on when they cast without a null check. Indexes 0 to 15 identify the
            // columns. Most setters turn the value into a string and then parse it: Enum.Parse
            // takes an enum name or a numeric string, and double.Parse uses the current culture.
            // Distribution casts the raw value directly, so it needs a boxed enum or integer. Type
            // always stores BaseLoadType.Force, whatever the value is. Inputted load has no getter
            // and only stores the string it receives.
            return new Table<LineLoadBase>
            {
                TableGuid = "CFA8D02A-AFCB-4A72-98C7-CF454B1D3BD7",
                Name = "Line forces on beam",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,

                IsValidObject = x => x is LineLoadMember,

                CreateInstance = () => new LineLoadMember(),

                Params = new List<ParamDefinition<LineLoadBase>>
                {


                    new ParamDefinition<LineLoadBase>(0, "Reference Table",
                                                           ParamType.SubTable,
                                                           pObj => GeneralDefinitions.GetBeamReferenceTable<LineLoadBase>((pObj as LineLoadMember)?.MemberId , (pObj as LineLoadMember)?.MemberName),
                                                           SetParentMember),

                    new ParamDefinition<LineLoadBase>(1, "Load Case",
                                                           ParamType.Reference,
                                pObj => (pObj as LoadBase)?.LoadCase,
                                SetLoadCase),


                    new ParamDefinition<LineLoadBase>(2, "Name",
                                                           ParamType.String,
                                                           pObj => (pObj as ProjectObjectBase)?.Name,
                                                           (project, pObj, val) => (pObj as ProjectObjectBase).Name = val.ToString()),
                    new ParamDefinition<LineLoadBase>(3, "Direction",
                                                           ParamType.Enum,
                                                           pObj => (pObj as LoadBase)?.Direction,
                                                           (project, pObj, val) => (pObj as LoadBase).Direction = (PointLoadDirection) Enum.Parse(typeof(PointLoadDirection), val.ToString())),

                    new ParamDefinition<LineLoadBase>(4, "Type",
                                                           ParamType.Enum,
                                                           pObj => (pObj as LoadBase)?.LoadType,
                                                           (project, pObj, val) => (pObj as LoadBase).LoadType =  BaseLoadType.Force),
                    new ParamDefinition<LineLoadBase>(5, "Distribution",
                                                           ParamType.Enum,
                                                           pObj => pObj?.Distribution,
                                                           (project, pObj, val) => pObj.Distribution =  (LineLoadDistribution)val),
                    new ParamDefinition<LineLoadBase>(6, "Value - P@1",
                                                           ParamType.Real,
                                                           pObj => (pObj as LoadBase)?.MagnitudeAtStart,
                                                           (project, pObj, val) => (pObj as LoadBase).MagnitudeAtStart = double.Parse(val.ToString())),

                    new ParamDefinition<LineLoadBase>(7, "System",
                                                           ParamType.Enum,
                                pObj => (pObj as LineLoadMember)?.System,
                                                           (project, pObj, val) => (pObj as LineLoadMember).System = (PointLoadSystem) Enum.Parse(typeof(PointLoadSystem), val.ToString())),

                    new ParamDefinition<LineLoadBase>(8, "Location",
                                                           ParamType.Enum,
                                                           pObj => pObj?.Location,
                                                           (project, pObj, val) => pObj.Location = (LineLoadLocation) Enum.Parse(typeof(LineLoadLocation), val.ToString())),
                    new ParamDefinition<LineLoadBase>(9, "Extent",
                                                           ParamType.Enum,
                                pObj => (pObj as LineLoadMember)?.Extent,
                                (project, pObj, val) => (pObj as LineLoadMember).Extent = (PointLoadLineExtent) Enum.Parse(typeof(PointLoadLineExtent), val.ToString())),
                    new ParamDefinition<LineLoadBase>(10, "Position X1",
                                                           ParamType.Real,
                                pObj => (pObj as LineLoadMember)?.PositionX1,
                                (project, pObj, val) => (pObj as LineLoadMember).PositionX1 = double.Parse(val.ToString())),
                    new ParamDefinition<LineLoadBase>(11, "Position X2",
                                                           ParamType.Real,
                                pObj => (pObj as LineLoadMember)?.PositionX2,
                                                           (project, pObj, val) => (pObj as LineLoadMember).PositionX2 = double.Parse(val.ToString())),

                    new ParamDefinition<LineLoadBase>(12, "Coord. definition",
                                                           ParamType.Enum,
                                pObj => (pObj as LineLoadMember)?.CSDefinition,
                                (project, pObj, val) => (pObj as LineLoadMember).CSDefinition = (CoordinateSystemType) Enum.Parse(typeof(CoordinateSystemType), val.ToString())),

                    new ParamDefinition<LineLoadBase>(13, "Origin",
                                                           ParamType.Enum,
                                pObj => (pObj as LineLoadMember)?.Origin,
                                (project, pObj, val) => (pObj as LineLoadMember).Origin = (MemberEnd) Enum.Parse(typeof(MemberEnd), val.ToString())),
                    new ParamDefinition<LineLoadBase>(14, "Value - P@2",
                                                           ParamType.Real,
                                                           pObj => (pObj as LoadBase)?.MagnitudeAtEnd,
                                                           (project, pObj, val) => (pObj as LoadBase).MagnitudeAtEnd = double.Parse(val.ToString())),

                    new ParamDefinition<LineLoadBase>(15, "Inputted load",
                                                           ParamType.Reference,
                                                           null,
                                (project, pObj, val) => (pObj as LineLoadMember).InputtedLoad = val.ToString()),
                }
            };

        }
        
        
        /// <summary>
        /// Resolves the load case by its string name against the project's load cases. Whatever
        /// FirstOrDefaultWithName returns for that name replaces the current load case, including
        /// when no case matches.
        /// </summary>
        private void SetLoadCase(Project project, LineLoadBase lineLoad, object val)
        {
            lineLoad.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
        }

        /// <summary>
        /// Expects a reference subtable as a dictionary of int keys to parameter lists. Only the
        /// first entry is used, and its last parameter holds the member name. For example, {0: [a,
        /// b]} looks up the member named by b.Value.
        /// </summary>
        private void SetParentMember(Project project, LineLoadBase lineLoad, object val)
        {
            var dict = val as Dictionary<int, List<Parameter>>;

            // A missing, empty or wrongly typed subtable leaves the load's member link unchanged,
            // with no error raised.
            if (dict == null || !dict.Any())
            {
                return;
            }

            var paramsList = dict.First().Value;
            // The first entry's list must contain at least one parameter, because Last throws on
            // an empty list.
            var member = project.Members.FirstOrDefaultWithName(paramsList.Last().Value.ToString());

            // If no member has that name, MemberId and MemberName keep their previous values. When
            // a match is found, both are copied from the same member so the id and the name stay
            // consistent.
            if (member != null)
            {
                (lineLoad as LineLoadMember).MemberId = member.Id;
                (lineLoad as LineLoadMember).MemberName = member.Name;
            }
        }
    }
}
