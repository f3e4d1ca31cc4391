/*
 * Describes the nodal-support exchange table. Node supports are read from and written to
 * project.NodeSupports, deletions are tracked in project.DeletedNodeSupports, and the param map
 * lists the columns. Most columns have both a getter and a setter. The reference table, the
 * alignment and the three settings sub-tables have only getters, so TableReader.SetParam applies
 * nothing for them on read. This class does not override a write filter, and the Member is written
 * as a model-joint reference rather than a beam reference.
 */
using System;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition
{
    internal class NodalSupportDefinitions : DefinitionsBase<NodeSupport>
    {
        protected override string ContainerName { get; } = "DataAddSupport.ST_NodalSupport.1";

        protected override string ContainerGuid { get; } = "{BCE3CA0E-91E8-4569-99EB-F2BF488CCE84}";

        public NodalSupportDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<NodeSupport> GetProjectCollection(Project project)
        {
            return project.NodeSupports;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Unlike the line-support definitions, this returns an actual collection of deleted
            // node supports to the base class.
            return project.DeletedNodeSupports;
        }

        protected override Table<NodeSupport> GetParamMap()
        {
            // Each call builds a fresh table through GetNodalSupportParamMap.
            return GetNodalSupportParamMap();
        }

        /// <summary>
        /// Ids 3 to 8 are the six translational and rotational support types, parsed by
        /// ParseSupportCoordinationType. Ids 10 to 15 are the matching stiffnesses, parsed with
        /// double.Parse on the value's string. Id 17 parses the value's string as an int for
        /// StartConditionOrigin, so a boxed Enum value 2 from TableReader becomes "2" and then 2.
        /// Ids 8000, 9999 and 10000 are settings sub-tables, and the last one also passes its own
        /// id, 10000, to the helper.
        /// </summary>
        Table<NodeSupport> GetNodalSupportParamMap()
        {
            // The getters that use ?. short-circuit the whole chain, so a null pObj yields null
            // for them. IsValidObject rejects supports whose Member is null.
            return new Table<NodeSupport>
            {
                TableGuid = "7AF1D554-B74A-4A8E-AD1C-D8AB1C32DD00",
                Name = "Physical Node Support",
                TableName = ContainerName,
                ContainerName = this.ContainerName,
                ContainerGuid = this.ContainerGuid,
                IsValidObject = spt => spt.Member != null,
                Params = new List<ParamDefinition<NodeSupport>>
                {
                    new ParamDefinition<NodeSupport>(0, "Reference Table", ParamType.SubTable, pObj =>
                        GeneralDefinitions.GetModelJointReferenceTable(pObj?.Member.Id,pObj?.Member.Name)),

                    new ParamDefinition<NodeSupport>(1, "Name", ParamType.String, pObj => pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),

                    new ParamDefinition<NodeSupport>(3, "X", ParamType.Enum, (pObj) => pObj?.X,
                                                     (project, pObj, val) => pObj.X = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<NodeSupport>(4, "Y", ParamType.Enum, (pObj) => pObj?.Y,
                                                     (project, pObj, val) => pObj.Y = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<NodeSupport>(5, "Z", ParamType.Enum, (pObj) => pObj?.Z,
                                                     (project, pObj, val) => pObj.Z = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<NodeSupport>(6, "Rx", ParamType.Enum, (pObj) => pObj?.RX,
                                                     (project, pObj, val) => pObj.RX = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<NodeSupport>(7, "Ry", ParamType.Enum, (pObj) => pObj?.RY,
                                                     (project, pObj, val) => pObj.RY = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<NodeSupport>(8, "Rz", ParamType.Enum, (pObj) => pObj?.RZ,
                                                     (project, pObj, val) => pObj.RZ = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<NodeSupport>(10, "Stiffness X", ParamType.Real, (pObj) => pObj?.StiffnessX,
                                                     (project, pObj, val) => pObj.StiffnessX = double.Parse(val.ToString())),

                    new ParamDefinition<NodeSupport>(11, "Stiffness Y", ParamType.Real, (pObj) => pObj?.StiffnessY,
                                                     (project, pObj, val) => pObj.StiffnessY = double.Parse(val.ToString())),

                    new ParamDefinition<NodeSupport>(12, "Stiffness Z", ParamType.Real, (pObj) => pObj?.StiffnessZ,
                                                     (project, pObj, val) => pObj.StiffnessZ = double.Parse(val.ToString())),

                    new ParamDefinition<NodeSupport>(13, "Stiffness Rx", ParamType.Real, (pObj) => pObj?.StiffnessRX,
                                                     (project, pObj, val) => pObj.StiffnessRX = double.Parse(val.ToString())),

                    new ParamDefinition<NodeSupport>(14, "Stiffness Ry", ParamType.Real, (pObj) => pObj?.StiffnessRY,
                                                     (project, pObj, val) => pObj.StiffnessRY = double.Parse(val.ToString())),

                    new ParamDefinition<NodeSupport>(15, "Stiffness Rz", ParamType.Real, (pObj) => pObj?.StiffnessRZ,
                                                     (project, pObj, val) => pObj.StiffnessRZ = double.Parse(val.ToString())),

                    new ParamDefinition<NodeSupport>(17, "Start Condition Origin", ParamType.Enum, (pObj) => pObj?.StartConditionOrigin,
                                                     (project, pObj, val) => pObj.StartConditionOrigin = int.Parse(val.ToString())),

                    new ParamDefinition<NodeSupport>(18, "Alignment", ParamType.Enum,pObj => pObj?.Alignment),

                    new ParamDefinition<NodeSupport>(8000, "Mapping settings", ParamType.SubTable,
                                                     pObj => GeneralDefinitions.GetModelJointSubTableSettings(
                                                         pObj?.Member.Id, pObj?.Member.Name)),

                    new ParamDefinition<NodeSupport>(9999, "Plotter Settings", ParamType.SubTable,
                        GeneralDefinitions.GetSupportPlotterSettingsTable),

                    new ParamDefinition<NodeSupport>(10000, "Plotter Visibility Settings", ParamType.SubTable,
                        pObj=>GeneralDefinitions.GetSupportPlotterVisibilitySettingsTable(pObj, 10000)),

                }
            };

        }

    }
}
