/*
 * Maps line supports attached to beam members onto a support-line exchange table. The class names
 * the container, points the base class at the project's line-support collection, and builds the
 * parameter table with a getter and setter for each column. For writing, only entries whose
 * support has a Member object are offered, and the table's IsValidObject checks the same condition
 * on each object. No deleted-items collection is supplied. Enum columns are converted through
 * GeneralDefinitions.ParseSupportCoordinationType, and stiffness columns are converted under the
 * invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition
{
    internal class LineSupportLineDefinitions : DefinitionsBase<LineSupport>
    {
        /// <summary>
        /// ContainerName is also used as the table's TableName in the param map.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddSupport.EP_LineSupportLine.1";

        protected override string ContainerGuid { get; } = "{61FC64DE-5B75-4074-BF61-DA1AAA0A194C}";

        public LineSupportLineDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {

        }

        /// <summary>
        /// This is the same project.LineSupports collection that the pressure definitions use, so
        /// both tables read and write the same objects.
        /// </summary>
        protected override ProjectCollectionBase<LineSupport> GetProjectCollection(Project project)
        {
            return project.LineSupports;
        }

        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Returns null rather than an empty collection, so the base class gets no deleted-item
            // list for this container.
            return null;
        }

        protected override Table<LineSupport> GetParamMap()
        {
            return GetLineSupportParamMap();
        }

        protected override IEnumerable<KeyValuePair<string, LineSupport>> GetProjectCollectionForWrite(
            Project project)
        {
            // The "is Member" test is false for null, so entries with a null value and entries
            // with a null Member are both filtered out; x.Value?. keeps a null value from
            // throwing.
            return project.LineSupports.Where(x => x.Value?.Member is Member);
        }

        /// <summary>
        /// Builds a new Table on every call, so each GetParamMap call returns a separate instance.
        /// </summary>
        Table<LineSupport> GetLineSupportParamMap()
        {
            return new Table<LineSupport>
            {
                TableGuid = "53E8D494-FF42-4ABE-A7D8-A954F817A614",
                Name = "Line supports on beam",
                TableName = ContainerName,
                ContainerName = this.ContainerName,
                ContainerGuid = this.ContainerGuid,
                IsValidObject = spt => spt.Member != null,
                Params = new List<ParamDefinition<LineSupport>>
                {
                    new ParamDefinition<LineSupport>(0, "Reference Table", ParamType.SubTable, pObj =>
                        GeneralDefinitions.GetBeamReferenceTable<LineSupport>(pObj?.Member.Id, pObj?.Member.Name), GeneralDefinitions.SetMember),

                    new ParamDefinition<LineSupport>(1, "Name", ParamType.String, pObj => pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),

                    new ParamDefinition<LineSupport>(3, "X", ParamType.Enum, (pObj) => pObj?.X,
                                 (project, pObj, val) => pObj.X = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<LineSupport>(4, "Y", ParamType.Enum, (pObj) => pObj?.Y,
                                 (project, pObj, val) => pObj.Y = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<LineSupport>(5, "Z", ParamType.Enum, (pObj) => pObj?.Z,
                                 (project, pObj, val) => pObj.Z = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<LineSupport>(6, "Rx", ParamType.Enum, (pObj) => pObj?.RX,
                                                     (project, pObj, val) => pObj.RX = GeneralDefinitions.ParseSupportCoordinationType(val)),

                    new ParamDefinition<LineSupport>(10, "Stiffness X", ParamType.Real, (pObj) => pObj?.StiffnessX,
                                                     (project, pObj, val) => pObj.StiffnessX = Convert.ToDouble(val, CultureInfo.InvariantCulture)),

                    new ParamDefinition<LineSupport>(11, "Stiffness Y", ParamType.Real, (pObj) => pObj?.StiffnessY,
                                                     (project, pObj, val) => pObj.StiffnessY = Convert.ToDouble(val, CultureInfo.InvariantCulture)),

                    new ParamDefinition<LineSupport>(12, "Stiffness Z", ParamType.Real, (pObj) => pObj?.StiffnessZ,
                                                     (project, pObj, val) => pObj.StiffnessZ = Convert.ToDouble(val, CultureInfo.InvariantCulture)),

                    new ParamDefinition<LineSupport>(13, "Stiffness Rx", ParamType.Real, (pObj) => pObj?.StiffnessRX,
                                                     (project, pObj, val) => pObj.StiffnessRX = Convert.ToDouble(val, CultureInfo.InvariantCulture)),
                }
            };

        }

    }
}
