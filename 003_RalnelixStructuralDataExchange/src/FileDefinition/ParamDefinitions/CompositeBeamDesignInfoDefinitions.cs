/*
 * Reads and writes composite beam design results, using one parameter table whose columns all hold
 * strings. The base class fills each column into a new CompositeBeamDesignInfo through the
 * setters. It then calls `AfterCreated`, which rewrites the force unit text and attaches the info
 * to the beam named in `Member`. On read the infos are stored in `project.DesignInfos`, and on
 * write only the composite-beam entries of that collection are emitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    class CompositeBeamDesignInfoDefinitions : DefinitionsBase<DesignInfo>
    {
        /// <summary>
        /// The container name doubles as the table's `TableName`.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddTortetra.14.00.EP_CompositeBeamDesignInfo.1";
        protected override string ContainerGuid { get; } = "{1AA635B8-5832-40A0-B0A1-22BEA696FBBE}";

        public CompositeBeamDesignInfoDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        /// <summary>
        /// Returns null, so there is no collection of deleted items for this table.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        /// <summary>
        /// Reading stores into the shared `DesignInfos` collection. Writing narrows it in the next
        /// method.
        /// </summary>
        protected override ProjectCollectionBase<DesignInfo> GetProjectCollection(Project project)
        {
            return project.DesignInfos;
        }

        protected override IEnumerable<KeyValuePair<string, DesignInfo>> GetProjectCollectionForWrite(Project project)
        {
            return project.DesignInfos.Where(x => x.Value is CompositeBeamDesignInfo);
        }

        protected override Table<DesignInfo> GetParamMap()
        {
            return GetCompositeBeamDesignInfoParamMap();
        }

        /// <summary>
        /// Column indices start at 1, and there is no column 0. Columns 3 ("Beam name") and 4
        /// ("Member") both read and write the same `Member` property, so both are written with the
        /// same value. Forces are kept as text with their unit suffix. `ObjectCreated` runs
        /// `AfterCreated` once a row has been turned into an object.
        /// </summary>
        private Table<DesignInfo> GetCompositeBeamDesignInfoParamMap()
        {
            return new Table<DesignInfo>
            {
                TableGuid = "A6580D51-5C82-428B-83A4-D41A791C2576",
                Name = "Composite beam design info",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = x => x is CompositeBeamDesignInfo,
                CreateInstance = () => new CompositeBeamDesignInfo(),
                Params = new List<ParamDefinition<DesignInfo>>
                            {
                                new ParamDefinition<DesignInfo>(1, "Name", ParamType.String, pObj => pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),
                                new ParamDefinition<DesignInfo>(2, "Status", ParamType.String, pObj => pObj?.Status, (project, pObj, val) => pObj.Status = val.ToString()),
                                new ParamDefinition<DesignInfo>(3, "Beam name", ParamType.String, pObj => (pObj as CompositeBeamDesignInfo)?.Member,
                                                    (project, pObj, val) => (pObj as CompositeBeamDesignInfo).Member = val.ToString()),
                                new ParamDefinition<DesignInfo>(4, "Member", ParamType.String, pObj => (pObj as CompositeBeamDesignInfo)?.Member,
                                                    (project, pObj, val) => (pObj as CompositeBeamDesignInfo).Member = val.ToString()),
                                new ParamDefinition<DesignInfo>(5, "Designed camber", ParamType.String, pObj => (pObj as CompositeBeamDesignInfo)?.DesignedCamber,
                                                    (project, pObj, val) => (pObj as CompositeBeamDesignInfo).DesignedCamber = val.ToString()),
                                new ParamDefinition<DesignInfo>(6, "Designed studs", ParamType.String, pObj => (pObj as CompositeBeamDesignInfo)?.DesignedStuds,
                                                    (project, pObj, val) => (pObj as CompositeBeamDesignInfo).DesignedStuds = val.ToString()),
                                new ParamDefinition<DesignInfo>(7, "Design case", ParamType.String, pObj => pObj?.DesignCase, (project, pObj, val) => pObj.DesignCase = val.ToString()),
                                new ParamDefinition<DesignInfo>(8,"Moment (begin)", ParamType.String, pObj => pObj?.MomentBegin, (project, pObj, val) => pObj.MomentBegin = val.ToString()),
                                new ParamDefinition<DesignInfo>(9,"Shear force (begin)", ParamType.String, pObj => pObj?.ShearForceBegin, (project, pObj, val) => pObj.ShearForceBegin = val.ToString()),
                                new ParamDefinition<DesignInfo>(10,"Moment (end)", ParamType.String, pObj => pObj?.MomentEnd, (project, pObj, val) => pObj.MomentEnd = val.ToString()),
                                new ParamDefinition<DesignInfo>(11,"Shear force (end)", ParamType.String, pObj => pObj?.ShearForceEnd, (project, pObj, val) => pObj.ShearForceEnd = val.ToString())
                            },
                ObjectCreated = AfterCreated
            };
        }

        /// <summary>
        /// The four force strings must be non-null here, because `Replace` is called on each of
        /// them. `Replace` changes every "k", so "12.5 k-ft" becomes "12.5 kip-ft".
        /// </summary>
        private void AfterCreated(Project project, DesignInfo info, XElement val)
        {
            //Cast all units to 'kip'
            info.MomentBegin = info.MomentBegin.Replace("k", "kip");
            info.MomentEnd = info.MomentEnd.Replace("k", "kip");
            info.ShearForceBegin = info.ShearForceBegin.Replace("k", "kip");
            info.ShearForceEnd = info.ShearForceEnd.Replace("k", "kip");

            // The beam lookup uses the name read from the "Beam name" and "Member" columns. The
            // cast relies on `CreateInstance` having produced a CompositeBeamDesignInfo.
            var beam = project.Members.FirstOrDefaultWithName((info as CompositeBeamDesignInfo).Member);
            // If no beam has that name, the info stays in `DesignInfos` but is not linked to any
            // member.
            if (beam != null)
            beam.DesignInfo = info;
        }
    }
}
