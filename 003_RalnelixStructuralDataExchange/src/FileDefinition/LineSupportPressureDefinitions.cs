/*
 * Exposes the line-support collection as a second table that holds upper and lower pressure limits
 * for each beam-attached support. It has the same structure as the support-line definitions: the
 * same collection, the same write filter on a non-null Member, and no deleted-items collection.
 * The first two columns are again the beam reference and the name, and columns 3 and 4 carry the
 * limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition
{
    internal class LineSupportPressureDefinitions : DefinitionsBase<LineSupport>
    {
        protected override string ContainerName { get; } = "DataAddSupport.EP_LineSupportPressure.1";

        protected override string ContainerGuid { get; } = "{C394E4C3-3F9F-4B9E-8C07-AA5A39A8EB3A}";

        public LineSupportPressureDefinitions(Ralnelix.Structural.DataExchange.FileDefinition.Utils.IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override Ralnelix.Structural.ModelData.ProjectCollectionBase<Ralnelix.Structural.ModelData.LineSupport> GetProjectCollection(Ralnelix.Structural.ModelData.Project project)
        {
            return project.LineSupports;
        }

        protected override Ralnelix.Structural.ModelData.MemberIdNamePairCollection GetDeletedItemsCollection(Ralnelix.Structural.ModelData.Project project)
        {
            // Null means the base class receives no deleted-item list for pressure supports
            // either.
            return null;
        }

        protected override Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<Ralnelix.Structural.ModelData.LineSupport> GetParamMap()
        {
            return GetPressureLineSupportParamMap();
        }


        protected override IEnumerable<KeyValuePair<string, LineSupport>> GetProjectCollectionForWrite(
            Project project)
        {
            // Entries with a null value or a null Member are skipped on write, the same as for the
            // line table.
            return project.LineSupports.Where(x => x.Value?.Member is Member);
        }
        /// <summary>
        /// The limits are parsed with double.Parse on the value's string form. A boxed double 2.5
        /// from TableReader becomes "2.5" through ToString and parses back under the same current
        /// culture to 2.5.
        /// </summary>
        Table<LineSupport> GetPressureLineSupportParamMap()
        {
            // IsValidObject rejects supports without a Member, which matches the filter in
            // GetProjectCollectionForWrite.
            return new Table<LineSupport>
            {
                TableGuid = "53E8D494-FF42-4ABE-A7D8-A954F817A614",
                Name = "Pressures on Line support",
                TableName = ContainerName,
                ContainerName = this.ContainerName,
                ContainerGuid = this.ContainerGuid,
                IsValidObject = spt => spt.Member != null,
                Params = new List<ParamDefinition<LineSupport>>
                {
                    new ParamDefinition<LineSupport>(0, "Reference Table", ParamType.SubTable, pObj =>
                        GeneralDefinitions.GetBeamReferenceTable<LineSupport>(pObj?.Member.Id, pObj?.Member.Name), GeneralDefinitions.SetMember),

                    new ParamDefinition<LineSupport>(1, "Name", ParamType.String, pObj => pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),

                    new ParamDefinition<LineSupport>(3, "Upper limit", ParamType.Real, pObj => pObj?.UpperLimit, (project, pObj, val) => pObj.UpperLimit = double.Parse(val.ToString())),

                    new ParamDefinition<LineSupport>(4, "Lower limit", ParamType.Real, pObj => pObj?.LowerLimit, (project, pObj, val) => pObj.LowerLimit = double.Parse(val.ToString())),
                }
            };

        }

    }
}
