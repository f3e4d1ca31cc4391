/*
 * Describes how the member hinges of a Project are exchanged as a parameter table. The class gives
 * DefinitionsBase its container identity, the project's hinge collection and its deleted-hinge
 * collection through overrides. It also builds a Table whose ParamDefinitions pair a column index,
 * name and type with a getter that reads a hinge value and a setter that writes an imported value
 * back. Column 0 links each hinge to its beam, and only hinges that have a Member count as valid
 * objects.
 */
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    /// <summary>
    /// Holds no state of its own beyond the IXmlConstants passed to the base, so every table it
    /// produces is rebuilt from the overrides below.
    /// </summary>
    class MemberHingeDefinitions : DefinitionsBase<MemberHinge>
    {
        /// <summary>
        /// Used as the table's TableName and ContainerName in the param map as well as through this
        /// override, so changing it renames both at once.
        /// </summary>
        protected override string ContainerName { get; } = "DataAddTortetra.EP_Hinge.1";
        /// <summary>
        /// Passed unchanged into the table's ContainerGuid, keeping the table and its container
        /// paired under the same identifier.
        /// </summary>
        protected override string ContainerGuid { get; } = "{56DE8D92-C9D3-11D4-A46B-00C06C542707}";

        public MemberHingeDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        /// <summary>
        /// Returns the project's own MemberHinges collection rather than a copy.
        /// </summary>
        protected override ProjectCollectionBase<MemberHinge> GetProjectCollection(Project project)
        {
            return project.MemberHinges;
        }

        /// <summary>
        /// Deleted hinges are tracked as id and name pairs in their own project collection, apart
        /// from the live hinges.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return project.DeletedMemberHinges;
        }

        /// <summary>
        /// The param map is built by a separate helper, so each call yields a new Table instance.
        /// </summary>
        protected override Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<MemberHinge> GetParamMap()
        {
            return GetHingesParamMap();
        }

        /// <summary>
        /// Column 0 reads the owning beam's Id and Name into a reference subtable, which needs a
        /// non-null Member; IsValidObject rejects hinges without one. UniqueID makes a fresh braced
        /// GUID on every read and has no setter, so imports ignore it.
        /// </summary>
        private Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<MemberHinge> GetHingesParamMap()
        {
            // Each setter turns the incoming value into a string before parsing. Position goes
            // through Enum.Parse on the HingePosition member name, which throws on an unknown
            // name. The six Real stiffness columns use double.Parse, which follows the current
            // culture and throws on text that is not a number. Each of the six enum degrees of
            // freedom (ux, uy, uz, fix, fiy, fiz) is followed by its stiffness column, at indices
            // 4 to 15.
            return new Ralnelix.Structural.DataExchange.FileDefinition.Table.Table<MemberHinge>
            {
                TableGuid = "6B1BB67B-567E-4FAD-BC2E-326373446D32",
                Name = "Hinges on beam",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                IsValidObject = hinge => hinge.Member != null,
                Params = new List<ParamDefinition<MemberHinge>>
                {
                    new ParamDefinition<MemberHinge>(0, "Reference Table", ParamType.SubTable,
                        pObj => GeneralDefinitions.GetBeamReferenceTable<MemberHinge>(pObj?.Member.Id, pObj?.Member.Name),
                          GeneralDefinitions.SetMember),
                    new ParamDefinition<MemberHinge>(1, "Name", ParamType.String,
                        pObj => pObj?.Name,
                        (project,pObj,val) => pObj.Name = val.ToString()),
                    new ParamDefinition<MemberHinge>(2, "UniqueID", ParamType.String,
                        pObj => "{" + System.Guid.NewGuid() + "}",
                        null),
                    new ParamDefinition<MemberHinge>(3, "Position", ParamType.Enum,
                        pObj => pObj?.Position,
                        (project, pObj, val) => pObj.Position =
                            (HingePosition) System.Enum.Parse(typeof (HingePosition), val.ToString())),
                    new ParamDefinition<MemberHinge>(4, "ux", ParamType.Enum,
                        pObj => pObj?.Ux,
                        (project, pObj, val) => pObj.Ux = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<MemberHinge>(5, "Stiff - ux", ParamType.Real,
                        pObj => pObj.StiffnessUx,
                        (project, pObj, val) => pObj.StiffnessUx = double.Parse(val.ToString())),
                    new ParamDefinition<MemberHinge>(6, "uy", ParamType.Enum,
                        pObj => pObj?.Uy,
                        (project, pObj, val) => pObj.Uy = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<MemberHinge>(7, "Stiff - uy", ParamType.Real,
                        pObj => pObj.StiffnessUy,
                        (project, pObj, val) => pObj.StiffnessUy = double.Parse(val.ToString())),
                    new ParamDefinition<MemberHinge>(8, "uz", ParamType.Enum,
                        pObj => pObj?.Uz,
                        (project, pObj, val) => pObj.Uz = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<MemberHinge>(9, "Stiff - uz", ParamType.Real,
                        pObj => pObj.StiffnessUz,
                        (project, pObj, val) => pObj.StiffnessUz = double.Parse(val.ToString())),
                    new ParamDefinition<MemberHinge>(10, "fix", ParamType.Enum,
                        pObj => pObj?.FiX,
                        (project, pObj, val) => pObj.FiX = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<MemberHinge>(11, "Stiff - fix", ParamType.Real,
                        pObj => pObj.StiffnessFiX,
                        (project, pObj, val) => pObj.StiffnessFiX = double.Parse(val.ToString())),
                    new ParamDefinition<MemberHinge>(12, "fiy", ParamType.Enum,
                        pObj => pObj?.FiY,
                        (project, pObj, val) => pObj.FiY = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<MemberHinge>(13, "Stiff - fiy", ParamType.Real,
                        pObj => pObj.StiffnessFiY,
                        (project, pObj, val) => pObj.StiffnessFiY = double.Parse(val.ToString())),
                    new ParamDefinition<MemberHinge>(14, "fiz", ParamType.Enum,
                        pObj => pObj?.FiZ,
                        (project, pObj, val) => pObj.FiZ = GeneralDefinitions.ParseSupportCoordinationType(val)),
                    new ParamDefinition<MemberHinge>(15, "Stiff - fiz", ParamType.Real,
                        pObj => pObj.StiffnessFiZ,
                        (project, pObj, val) => pObj.StiffnessFiZ = double.Parse(val.ToString()))
                }
            };
        }
    }
}
