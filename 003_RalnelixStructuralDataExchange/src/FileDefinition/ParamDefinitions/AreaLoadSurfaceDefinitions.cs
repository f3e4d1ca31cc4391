/*
 * Reads and writes area loads that act on a 2D member or a load panel, using one parameter table
 * inside a named container. The overrides give the base class the target collection, the table
 * layout and the write filter. Each row becomes a new AreaLoadMember2d, and each parameter's
 * setter fills one property. Column 0 is a reference subtable that `SetParentMember` resolves
 * against the project. On write, only the member-2D entries in `project.AreaLoads` are emitted.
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
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    class AreaLoadSurfaceDefinitions : DefinitionsBase<AreaLoadBase>
    {
        protected override string ContainerGuid { get; } = "{BC16B3CA-F464-11D4-94D3-000000000000}";
        /// <summary>
        /// The container name is used again below as the table's `TableName`, so changing it
        /// renames both.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddLoad.EP_SurfaceForceSurface.1";

        public AreaLoadSurfaceDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        /// <summary>
        /// Returns null, so this table supplies no collection of deleted items.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        /// <summary>
        /// Loaded objects go into the `AreaLoads` collection, which also holds other kinds of area
        /// load. That is why writing is filtered separately.
        /// </summary>
        protected override ProjectCollectionBase<AreaLoadBase> GetProjectCollection(Project project)
        {
            return project.AreaLoads;
        }

        protected override Table<AreaLoadBase> GetParamMap()
        {
            return GetAreaLoadSurfaceParamMap();
        }

        /// <summary>
        /// Column indices run from 0 to 7. `IsValidObject` and `CreateInstance` limit the table to
        /// AreaLoadMember2d. The enum and real setters cast `val` directly, so the reader must
        /// already supply the exact enum or double type. The "Value" column maps only to
        /// `MagnitudeAtStart`.
        /// </summary>
        private Table<AreaLoadBase> GetAreaLoadSurfaceParamMap()
        {
            return new Table<AreaLoadBase>
            {
                TableGuid = "F7B9EBA4-21D7-45DB-B94B-83D46920C9E4",
                Name = "Forces on surface",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = x => x is AreaLoadMember2d,
                CreateInstance = () => new AreaLoadMember2d(),
                Params =
                    new List<ParamDefinition<AreaLoadBase>>
                        {
                            new ParamDefinition<AreaLoadBase>(0, "Reference Table", ParamType.SubTable,
                                pObj => GeneralDefinitions.Get2DMemberReferenceTable<AreaLoadBase>((pObj as AreaLoadMember2d)?.Member2dId, (pObj as AreaLoadMember2d)?.Member2dName), SetParentMember),
                            new ParamDefinition<AreaLoadBase>(1, "Load case", ParamType.Reference, pObj => pObj?.LoadCase, SetLoadCase),
                            new ParamDefinition<AreaLoadBase>(2, "Name", ParamType.String, pObj => pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),
                            new ParamDefinition<AreaLoadBase>(3, "Direction", ParamType.Enum, pObj => pObj?.Direction, (project, pObj, val) => pObj.Direction = (PointLoadDirection)val),
                            new ParamDefinition<AreaLoadBase>(4, "Type", ParamType.Enum, pObj => pObj?.LoadType, (project, pObj, val) => pObj.LoadType = (BaseLoadType)val),
                            new ParamDefinition<AreaLoadBase>(5, "Value", ParamType.Real, pObj => pObj?.MagnitudeAtStart, (project, pObj, val) => pObj.MagnitudeAtStart = (double)val),
                            new ParamDefinition<AreaLoadBase>(6, "System", ParamType.Enum, pObj => pObj?.System, (project, pObj, val) => pObj.System = (PointLoadSystem)val),
                            new ParamDefinition<AreaLoadBase>(7, "Location", ParamType.Enum, pObj => pObj?.Location, (project, pObj, val) => pObj.Location = (LineLoadLocation)val)
                        }

            };
        }

        /// <summary>
        /// Matches the string form of `val` against load case names, so `val` must not be null.
        /// </summary>
        private void SetLoadCase(Project project, AreaLoadBase areaLoadMember2D, object val)
        {
            areaLoadMember2D.LoadCase = project.LoadCases.FirstOrDefaultWithName(val.ToString());
        }

        /// <summary>
        /// `val` is expected to be the subtable's rows keyed by index. Only the first row is used,
        /// and its last parameter holds the parent's name.
        /// </summary>
        private void SetParentMember(Project project, AreaLoadBase areaLoad, object val)
        {
            var dictParam = val as Dictionary<int, List<Parameter>>;
            // If there is no subtable data, the load keeps its current parent fields.
            if (dictParam == null || !dictParam.Any())
                return;

            var parentParams = dictParam.First().Value; //refSubTable params

            // Members2d is searched before LoadPanels. For example, a name "P1" that is missing
            // from Members2d but names a load panel resolves to that panel's Id and Name.
            var pMember2d = project.Members2d.FirstOrDefaultWithName(parentParams.Last().Value.ToString()) ??
                            (ProjectObjectBase) project.LoadPanels.FirstOrDefaultWithName(parentParams.Last().Value.ToString());

            // This cast succeeds for objects made by `CreateInstance`, which are always
            // AreaLoadMember2d.
            var castedAreaLoad = (AreaLoadMember2d) areaLoad;

            if (pMember2d != null)
            {
                castedAreaLoad.Member2dId = pMember2d.Id;
                castedAreaLoad.Member2dName = pMember2d.Name;
            }
            else
                castedAreaLoad.Member2dName = parentParams.LastOrDefault()?.Value.ToString() ?? "";
        }

        /// <summary>
        /// Only member-2D area loads are written. Other area load types are left for their own
        /// tables.
        /// </summary>
        protected override IEnumerable<KeyValuePair<string, AreaLoadBase>> GetProjectCollectionForWrite(Project project)
        {
            return project.AreaLoads.Where(x => x.Value is AreaLoadMember2d);
        }
    }
}
