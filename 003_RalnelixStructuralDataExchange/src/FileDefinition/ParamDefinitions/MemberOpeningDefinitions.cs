/*
 * Maps each MemberOpening in a project to one exchange table, which is stored under fixed
 * container and table identifiers. The base class takes the project's MemberOpenings collection
 * and the parameter map built here. Each parameter pairs a getter, used when writing, with a
 * setter, used when reading. Most setters convert a raw value onto one property. The reference
 * sub-table instead ties the opening to its parent member, looked up by name. No collection of
 * deleted items is supplied.
 */
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using System;
using System.Collections.Generic;
using System.Linq;

using RALNELIX = Ralnelix.Structural.DataExchange;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    using Enums = Ralnelix.Structural.ModelData.Enums;
    internal class MemberOpeningDefinitions : DefinitionsBase<MemberOpening>
    {
        protected override string ContainerName { get; } = "EP_DataAddStructure.EP_OpenBeam.1";
        protected override string ContainerGuid { get; } = "{ADE30797-5B7D-4776-B41E-209B0D792EDC}";


        public MemberOpeningDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<MemberOpening> GetProjectCollection(Project project)
        {
            return project.MemberOpenings;
        }

        /// <summary>
        /// Returning null means this definition offers the base class no collection of deleted
        /// member id/name pairs.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        protected override Table.Table<MemberOpening> GetParamMap()
        {
            return GetOpeningsParamMap();
        }

        private RALNELIX.FileDefinition.Table.Table<MemberOpening> GetOpeningsParamMap() => new RALNELIX.FileDefinition.Table.Table<MemberOpening>()
        {
            TableGuid = "7BC73E09-A151-4F47-A76C-12E04D8A0B91",
            Name = "Opening",
            TableName = this.ContainerName,
            ContainerName = this.ContainerName,
            ContainerGuid = this.ContainerGuid,

            Params = new List<ParamDefinition<MemberOpening>>()
            {
                new ParamDefinition<MemberOpening>(0, "Reference Table", DataStructures.ParamType.SubTable, (pObj) =>
                {
                    // pObj and its Member may both be null; either case passes null id and name.
                    return GeneralDefinitions.GetBeamReferenceTable<MemberOpening>(pObj?.Member?.Id, pObj?.Member?.Name);
                }, SetParentMember),
                new ParamDefinition<MemberOpening>(1, "Name", DataStructures.ParamType.String, (pObj) => pObj?.Name, (project, member, val) => member.Name = Convert.ToString(val)),
                new ParamDefinition<MemberOpening>(2, "Shape", DataStructures.ParamType.Enum, (pObj) => pObj?.Shape, (project, member , val) => member.Shape = (Enums.MemberOpeningShape)val),
                new ParamDefinition<MemberOpening>(3, "B", DataStructures.ParamType.Real, (pObj) => pObj?.B, (project, member , val) => member.B = Convert.ToDouble(val)),
                new ParamDefinition<MemberOpening>(4, "H", DataStructures.ParamType.Real, (pObj) => pObj?.H, (project, member , val) => member.H = Convert.ToDouble(val)),
                new ParamDefinition<MemberOpening>(5, "Alpha", DataStructures.ParamType.Real, (pObj) => pObj?.Alpha, (project, member , val) => member.Alpha = Convert.ToDouble(val)),
                new ParamDefinition<MemberOpening>(6, "Perp.offset", DataStructures.ParamType.Real, (pObj) => pObj?.YDistance, (project, member , val) => member.YDistance = Convert.ToDouble(val)),
                new ParamDefinition<MemberOpening>(7, "Coord. definition", DataStructures.ParamType.Enum, (pObj) => pObj?.CoordinateSystem, (project, member , val) => member.CoordinateSystem = (Enums.CoordinateSystemType)val),
                new ParamDefinition<MemberOpening>(8, "Origin", DataStructures.ParamType.Enum, (pObj) => pObj?.OriginSide, (project, member , val) => member.OriginSide = (Enums.Origin)val),
                new ParamDefinition<MemberOpening>(9, "Repeat (n)", DataStructures.ParamType.Integer, (pObj) => pObj?.Repeat, (project, member , val) => member.Repeat = Convert.ToInt32(val)),
                new ParamDefinition<MemberOpening>(10, "Diameter", DataStructures.ParamType.Real, (pObj) => pObj?.D, (project, member , val) => member.D = Convert.ToDouble(val)),
                new ParamDefinition<MemberOpening>(11, "Position x", DataStructures.ParamType.Real, (pObj) => pObj?.XDistance, (project, member , val) => member.XDistance = Convert.ToDouble(val)),
                new ParamDefinition<MemberOpening>(12, "Delta x", DataStructures.ParamType.Real, (pObj) => pObj?.DeltaX, (project, member , val) => member.DeltaX = Convert.ToDouble(val)),
                new ParamDefinition<MemberOpening>(13, "Regularly", DataStructures.ParamType.Integer, (pObj) => pObj?.Regularity, (project, member , val) => member.Regularity = Convert.ToBoolean(val))
            }
        };

        /// <summary>
        /// Sets the opening's parent member from the reference sub-table value. The value must be
        /// an IDictionary&lt;int, List&lt;Parameter&gt;&gt;, or the cast throws
        /// InvalidCastException. Only the first dictionary entry is read.
        /// </summary>
        private void SetParentMember(Project project, MemberOpening geometry, object val)
        {
            // Stays empty when the dictionary has no entries. FirstOrDefault then returns a
            // default pair whose Value is null.
            string refMember = "";
            
            //val value is of type IDictionary<int, List<Parameter>>
            var paramsList = ((IDictionary<int, List<Parameter>>)val).FirstOrDefault().Value;
            if (paramsList != null)
            {
                // Takes the value of the parameter whose Id is 2. It becomes null if that
                // parameter is missing or its value is not a string.
                refMember = paramsList.FirstOrDefault(x => x.Id == 2)?.Value as string;
            }

            // The name match ignores case, so "Beam1" matches a member named "BEAM1", and the
            // first match wins. If no member matches, including when refMember is null or empty,
            // FirstOrDefault returns a default pair and Member gets that pair's default Value.
            geometry.Member = project.Members.FirstOrDefault(x => x.Value?.Name.Equals(refMember, StringComparison.OrdinalIgnoreCase) == true).Value;
        }
    }
}
