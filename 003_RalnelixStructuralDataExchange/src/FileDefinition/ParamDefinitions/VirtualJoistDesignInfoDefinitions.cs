/*
 * Exchanges virtual joist design records between the project's DesignInfos collection and an XML
 * table container. The base class is given the container identity, the collection to read into, a
 * write set limited to VirtualJoistDesignInfo entries, and a table of numbered string parameters
 * with a getter and a setter each. When the table creates an object, AfterCreated rewrites its
 * four force values into kip units and attaches the record to the member named by its beam name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    class VirtualJoistDesignInfoDefinitions : DefinitionsBase<DesignInfo>
    {
        /// <summary>
        /// This name also serves as the table's TableName and ContainerName in the parameter map.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddTortetra.14.00.EP_VirtualJoistDesignInfo.1";

        protected override string ContainerGuid { get; } = "{A8F40642-3BBF-442B-8DF4-E434E7D0E174}";

        public VirtualJoistDesignInfoDefinitions(IXmlConstants xmlConstants) : base(xmlConstants) { }

        /// <summary>
        /// Returns null, so no deleted-item list is supplied for this container.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project) { return null; }

        protected override ProjectCollectionBase<DesignInfo> GetProjectCollection(Project project)
        {
            return project.DesignInfos;
        }

        /// <summary>
        /// Reading uses the whole DesignInfos collection, but writing keeps only
        /// VirtualJoistDesignInfo values, so other design info kinds in that collection are not
        /// written here.
        /// </summary>
        protected override IEnumerable<KeyValuePair<string, DesignInfo>> GetProjectCollectionForWrite(Project project)
        {
            return project.DesignInfos.Where(x => x.Value is VirtualJoistDesignInfo);
        }

        protected override Table.Table<DesignInfo> GetParamMap()
        {
            return GetCompositeBeamDesignInfoParamMap();
        }

        private Table.Table<DesignInfo> GetCompositeBeamDesignInfoParamMap()
        {
            // Parameters 3 and 4 both map to BeamName, so the same value is written twice and a
            // later setter overwrites an earlier one; number 6 is not defined. Getters use
            // null-conditional access and yield null for a null object.
            return new Table.Table<DesignInfo>
            {
                TableGuid = "60D4CCEA-9692-4501-A133-EBF9E1DC3ECB",
                Name = "Virtual joist design info",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = (x) => x is VirtualJoistDesignInfo,
                CreateInstance = () => new VirtualJoistDesignInfo(),
                Params = new List<ParamDefinition<DesignInfo>>
                {
                    new ParamDefinition<DesignInfo>(1, "Name", ParamType.String, (pObj) => pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<DesignInfo>(2, "Status", ParamType.String, (pObj) => pObj?.Status, (project, pObj, val) => pObj.Status = val.ToString()),
                    new ParamDefinition<DesignInfo>(3, "Beam name", ParamType.String, (pObj) => (pObj as VirtualJoistDesignInfo)?.BeamName, (project, pObj, val) => (pObj as VirtualJoistDesignInfo).BeamName = val.ToString()),
                    new ParamDefinition<DesignInfo>(4, "Member", ParamType.String, (pObj) => (pObj as VirtualJoistDesignInfo)?.BeamName, (project, pObj, val) => (pObj as VirtualJoistDesignInfo).BeamName = val.ToString()),
                    new ParamDefinition<DesignInfo>(5, "Joist designation", ParamType.String, (pObj) => (pObj as VirtualJoistDesignInfo)?.JoistDesignation, (project, pObj, val) => (pObj as VirtualJoistDesignInfo).JoistDesignation = val.ToString()),
                    new ParamDefinition<DesignInfo>(7, "Design case", ParamType.String, (pObj) => pObj?.DesignCase, (project, pObj, val) => pObj.DesignCase = val.ToString()),
                    new ParamDefinition<DesignInfo>(8, "Moment (begin)", ParamType.String, (pObj) => pObj?.MomentBegin, (project, pObj, val) => pObj.MomentBegin = val.ToString()),
                    new ParamDefinition<DesignInfo>(9, "Shear force (begin)", ParamType.String, (pObj) => pObj?.ShearForceBegin, (project, pObj, val) => pObj.ShearForceBegin = val.ToString()),
                    new ParamDefinition<DesignInfo>(10, "Moment (end)", ParamType.String, (pObj) => pObj?.MomentEnd, (project, pObj, val) => pObj.MomentEnd = val.ToString()),
                    new ParamDefinition<DesignInfo>(11, "Shear force (end)", ParamType.String, (pObj) => pObj?.ShearForceEnd, (project, pObj, val) => pObj.ShearForceEnd = val.ToString())
                },
                ObjectCreated = AfterCreated
            };
        }

        /// <summary>
        /// Registered as the table's ObjectCreated callback; the XElement argument is not used.
        /// </summary>
        private void AfterCreated(Project project, DesignInfo info, System.Xml.Linq.XElement val)
        {
            // A standalone "k" unit becomes "kip", so "12.5 k-ft" reads "12.5 kip-ft"; other units
            // and null force values are left as they are.
            info.MomentBegin = ToKip(info.MomentBegin);
            info.MomentEnd = ToKip(info.MomentEnd);
            info.ShearForceBegin = ToKip(info.ShearForceBegin);
            info.ShearForceEnd = ToKip(info.ShearForceEnd);

            // The member is found by the record's beam name, and only the first match is used.
            var memb = project.Members.FirstOrDefaultWithName((info as VirtualJoistDesignInfo)?.BeamName);
            // With no matching member the record stays unlinked; otherwise it replaces that
            // member's current DesignInfo.
            if (memb != null)
                memb.DesignInfo = info;
        }

        private static string ToKip(string value)
        {
            // The lookarounds replace only a "k" with no letter on either side, so "12.5 k-ft"
            // gives "12.5 kip-ft" and "12k" gives "12kip", while "kN" and "kips" are unchanged.
            return value == null ? null : Regex.Replace(value, @"(?<![A-Za-z])k(?![A-Za-z])", "kip");
        }
    }
}
