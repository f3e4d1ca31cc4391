/*
 * Describes how point supports at nodes map onto an exchange table whose columns are keyed by
 * attribute ids. The class gives the generic base its container name and GUID, the project's live
 * support collection, its collection of deleted supports, and a table of parameter definitions.
 * Each definition pairs a label and a ParamType with a getter that reads a support and a setter
 * that writes a parsed value back. Several getters return null when handed a null support. The
 * table's validity predicate accepts a support only when its Node is set.
 */
namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using BaseClasses;
    using DataExchange.DataStructures;
    using ModelData;
    using ModelData.Enums;
    using FileDefinition.Table;
    using FileDefinition.Utils;

    /// <summary>
    /// Uses NodalSupport as the item type of the generic definitions base, and holds no state
    /// beyond the two container strings.
    /// </summary>
    internal class NodalSupportDefinitions : DefinitionsBase<NodalSupport>
    {
        /// <summary>
        /// The table below reuses this name as both its TableName and its ContainerName, so the two
        /// values always match for supports.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddSupport.EP_PointSupportPoint.1";
        /// <summary>
        /// Container GUID written in braces; the table's own TableGuid is a separate value written
        /// without braces.
        /// </summary>
        protected override string ContainerGuid { get; } = "{1CBCA4DE-355B-40F7-A91D-8EFD26A6404D}";

        /// <summary>
        /// Only forwards the XML constants to the base.
        /// </summary>
        public NodalSupportDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<NodalSupport> GetProjectCollection(Project project)
        {
            // Live supports are read from and written to the project's NodalSupports collection.
            return project.NodalSupports;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Removed supports are kept in DeletedNodalSupports, apart from the live collection
            // returned above.
            return project.DeletedNodalSupports;
        }

        /// <summary>
        /// Each parameter carries an attribute id cast from AttributeIdNodalSupports, a display
        /// label, a ParamType and a getter. The setter slot receives the project, the target
        /// support and the raw value, in that order.
        /// </summary>
        protected override Table<NodalSupport> GetParamMap()
        {
            // Builds a new table on every call, so separate callers never share one instance.
            return GetNodalSupportsParamMap();
        }

        /// <summary>
        /// Pad foundation and Angle have null setters, so only their getters are defined here. The
        /// Angle getter returns an empty string unless the angle is above zero: 0 or -5 give "",
        /// and 12.5 gives "12.5". The six axis modes and their stiffnesses belong to Support. Their
        /// getters use as and yield null for any other NodalSupport, while their setters cast
        /// directly and throw InvalidCastException for one. Axis modes are parsed by
        /// GeneralDefinitions.ParseSupportCoordinationType, and the node reference uses
        /// GeneralDefinitions helpers in both directions.
        /// </summary>
        private Table<NodalSupport> GetNodalSupportsParamMap()
        {
            // Setters run with no guard, so a malformed value throws. Enum.Parse is case-sensitive
            // and accepts only names or numbers of SupportType and SupportSystem. Stiffness values
            // are read with the invariant culture, and the angle getter writes with the invariant
            // culture.
            return new Table<NodalSupport>()
            {
                TableGuid = "DA8176BC-4D4A-43D0-8C62-09DC6B32E290",
                Name = "Supports in node",
                TableName = ContainerName,
                ContainerName = this.ContainerName,
                ContainerGuid = this.ContainerGuid,
                IsValidObject = spt => spt.Node != null,
                Params = new List<ParamDefinition<NodalSupport>>()
                {
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.NodeReferenceTable,
                        "Reference Table",
                        ParamType.SubTable,
                        pObj => GeneralDefinitions.GetStructNodeReferenceTable<NodalSupport>(pObj?.Node.Id, pObj?.Node.Name),
                        GeneralDefinitions.SetNode),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.Name,
                        "Name",
                        ParamType.String,
                        pObj => pObj?.Name,
                        (project, pObj, val) => { pObj.Name = val.ToString(); }),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.SupportType,
                        "Type",
                        ParamType.Enum,
                        pObj => pObj?.Type,
                        (project, pObj, val) => { pObj.Type = (SupportType)Enum.Parse(typeof(SupportType), val.ToString()); }),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.FoundationBlockReferenceTable,
                        "Pad foundation",
                        ParamType.Reference,
                        pObj => pObj?.FoundationBlock,
                        null),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.Angle,
                        "Angle [deg]",
                        ParamType.String,
                        pObj =>pObj != null && pObj.Angle > 0 ? pObj.Angle.ToString(CultureInfo.InvariantCulture) : "",
                        null),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.CoordinateSystemX,
                        "X",
                        ParamType.Enum,
                        pObj => (pObj as Support)?.X,
                        (project, pObj, val) => ((Support)pObj).X = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.StiffnessX,
                        "Stiffness X",
                        ParamType.Real,
                        pObj => (pObj as Support)?.StiffnessX,
                        (project, pObj, val) => ((Support)pObj).StiffnessX = Convert.ToDouble( val, CultureInfo.InvariantCulture )),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.CoordinateSystemY,
                        "Y",
                        ParamType.Enum,
                        pObj =>(pObj as Support)?.Y,
                        (project, pObj, val) => ((Support)pObj).Y = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.StiffnessY,
                        "Stiffness Y",
                        ParamType.Real,
                        pObj =>(pObj as Support)?.StiffnessY,
                        (project, pObj, val) => ((Support)pObj).StiffnessY = Convert.ToDouble( val, CultureInfo.InvariantCulture )),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.CoordinateSystemZ,
                        "Z",
                        ParamType.Enum,
                        pObj =>(pObj as Support)?.Z,
                        (project, pObj, val) => ((Support)pObj).Z = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.StiffnessZ,
                        "Stiffness Z",
                        ParamType.Real,
                        pObj =>(pObj as Support)?.StiffnessZ,
                        (project, pObj, val) => ((Support)pObj).StiffnessZ = Convert.ToDouble( val, CultureInfo.InvariantCulture )),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.CoordinateSystemRx,
                        "Rx",
                        ParamType.Enum,
                        pObj =>(pObj as Support)?.RX,
                        (project, pObj, val) => ((Support)pObj).RX = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.StiffnessRx,
                        "Stiffness Rx",
                        ParamType.Real,
                        pObj =>(pObj as Support)?.StiffnessRX,
                        (project, pObj, val) => ((Support)pObj).StiffnessRX = Convert.ToDouble( val, CultureInfo.InvariantCulture )),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.CoordinateSystemRy,
                        "Ry",
                        ParamType.Enum,
                        pObj =>(pObj as Support)?.RY,
                        (project, pObj, val) => ((Support)pObj).RY = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.StiffnessRy,
                        "Stiffness Ry",
                        ParamType.Real,
                        pObj =>(pObj as Support)?.StiffnessRY,
                        (project, pObj, val) => ((Support)pObj).StiffnessRY = Convert.ToDouble( val, CultureInfo.InvariantCulture )),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.CoordinateSystemRz,
                        "Rz",
                        ParamType.Enum,
                        pObj =>(pObj as Support)?.RZ,
                        (project, pObj, val) => ((Support)pObj).RZ = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.StiffnessRz,
                        "Stiffness Rz",
                        ParamType.Real,
                        pObj =>(pObj as Support)?.StiffnessRZ,
                        (project, pObj, val) => ((Support)pObj).StiffnessRZ = Convert.ToDouble( val, CultureInfo.InvariantCulture )),
                    new ParamDefinition<NodalSupport>(
                        (int)AttributeIdNodalSupports.SupportSystem,
                        "System",
                        ParamType.Enum,
                        pObj => pObj?.System,
                        (project, pObj, val) => { pObj.System  = (SupportSystem)Enum.Parse(typeof(SupportSystem), val.ToString()); })
                }
            };
        }
    }
}
