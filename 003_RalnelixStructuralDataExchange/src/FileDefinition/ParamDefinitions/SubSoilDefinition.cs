/*
 * Maps subsoil records of a project to and from a flat exchange table with no sub-tables. The base
 * definition class takes the items from project.SubSoils and uses the table from GetParamMap to
 * read or write each one. Each entry pairs a numbered column with a getter for export and a setter
 * for import. Surface supports refer to these subsoils by id.
 */
using System;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    internal class SubSoilDefinition : DefinitionsBase<SubSoil>
    {
        protected override string ContainerName { get; } = "DataLibTortetra.EP_Subsoil.1";
        protected override string ContainerGuid { get; } = "{8867A6F2-D7E4-11D4-A47F-00C06C542707}";
        public SubSoilDefinition(IXmlConstants xmlConstants) : base(xmlConstants) { }
        protected override ProjectCollectionBase<SubSoil> GetProjectCollection(Project project) => project.SubSoils;
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            // Subsoils supply no deleted-items collection, so null is returned.
            return null;
        }
        protected override Table<SubSoil> GetParamMap()
        {
            // Column ids run 0, then 2 through 14. The getters use ?., so a null subsoil yields
            // null in every column. The setters cast val directly: real columns need a boxed
            // double, Type and C1z need their enum or its underlying integer, and Name and
            // Description take val.ToString(). The names Fi&apos; and c&apos; hold the XML entity
            // text literally, not an apostrophe character.
            return new Table<SubSoil>
            {
                TableGuid = "002954AE-92CE-43E1-8D23-A097782ACC21",
                Name = "Subsoils", TableName = ContainerName, ContainerName = ContainerName, ContainerGuid = ContainerGuid, Params = new List<ParamDefinition<SubSoil>>
                {
                    new ParamDefinition<SubSoil>(0, "Name", ParamType.String, pObj => pObj?.Name, (project, pObj, val) => pObj.Name = val.ToString()),
                    new ParamDefinition<SubSoil>(2, "Description", ParamType.String, pObj => pObj?.Description, (project, pObj, val) => pObj.Description = val.ToString()),
                    new ParamDefinition<SubSoil>(3, "Type", ParamType.Enum, pObj => pObj?.Type, (project, pObj, val) => pObj.Type = (SubSoilType) val),
                    new ParamDefinition<SubSoil>(4, "Specific weight", ParamType.Real, pObj => pObj?.SpecificWeight, (project, pObj, val) => pObj.SpecificWeight = (double)val),
                    new ParamDefinition<SubSoil>(5, "Fi&apos;", ParamType.Real, pObj => pObj?.Fi, (project, pObj, val) => pObj.Fi = (double)val),
                    new ParamDefinition<SubSoil>(6, "Sigma oc", ParamType.Real, pObj => pObj?.SigmaOc, (project, pObj, val) => pObj.SigmaOc = (double)val),
                    new ParamDefinition<SubSoil>(7, "c&apos;", ParamType.Real, pObj => pObj?.C, (project, pObj, val) => pObj.C = (double)val),
                    new ParamDefinition<SubSoil>(8, "cu", ParamType.Real, pObj => pObj?.Cu, (project, pObj, val) => pObj.Cu = (double)val),
                    new ParamDefinition<SubSoil>(9, "C1x", ParamType.Real, pObj => pObj?.C1x, (project, pObj, val) => pObj.C1x = (double)val),
                    new ParamDefinition<SubSoil>(10, "C1y", ParamType.Real, pObj => pObj?.C1y, (project, pObj, val) => pObj.C1y = (double)val),
                    new ParamDefinition<SubSoil>(11, "Stiffness", ParamType.Real, pObj => pObj?.Stiffness, (project, pObj, val) => pObj.Stiffness = (double)val),
                    new ParamDefinition<SubSoil>(12, "C2x", ParamType.Real, pObj => pObj?.C2x, (project, pObj, val) => pObj.C2x = (double)val),
                    new ParamDefinition<SubSoil>(13, "C2y", ParamType.Real, pObj => pObj?.C2y, (project, pObj, val) => pObj.C2y = (double)val),
                    new ParamDefinition<SubSoil>(14, "C1z", ParamType.Enum, pObj => pObj?.C1z, (project, pObj, val) => pObj.C1z = (C1z) val),
                }
            };
        }
    }
}
