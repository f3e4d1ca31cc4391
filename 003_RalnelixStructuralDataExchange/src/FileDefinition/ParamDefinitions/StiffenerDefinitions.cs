/*
 * Maps steel-connection stiffeners between a project and the exchange table. The base class gets
 * the project's stiffener collection, no deleted-items collection, and a table of twelve
 * parameters with ids 0 to 11. Getters supply values when writing. Setters convert the read value
 * back in one of three ways: by casting it straight to an enum, by parsing its string form as a
 * number, or by looking up a material by name.
 */
using System.Linq;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.ModelData;
using System.Collections.Generic;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
    class StiffenerDefinitions : DefinitionsBase<Stiffener>
    {
        protected override string ContainerName { get; } = "SteelConnection.EP_Stiffener.1";

        protected override string ContainerGuid { get; } = "F8371A21-F459-11D4-94D3-000000000000";

        public StiffenerDefinitions(IXmlConstants xmlConstants) : base(xmlConstants)
        {
        }

        protected override ProjectCollectionBase<Stiffener> GetProjectCollection(Project project)
        {
            return project.Stiffeners;
        }

        /// <summary>
        /// Returns null instead of a collection, so no deleted stiffeners are handed to the base
        /// class.
        /// </summary>
        protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
        {
            return null;
        }

        protected override Table<Stiffener> GetParamMap()
        {
            return GetStiffenerParamMap();
        }

        private Table<Stiffener> GetStiffenerParamMap()
        {
            // Thickness and coordinate system are cast straight from the read value, with no
            // parsing. Position x, Delta x, Repeat and the flag columns go through ToString and
            // then double.Parse or int.Parse, which use the current culture's number format.
            // Regularly, On begin and On end read any nonzero integer as true, so 2 gives true and
            // 0 gives false. Decrease is given only a getter here, with no setter.
            return new Table<Stiffener>()
            {
                TableGuid = "D34EEB7C-2DFF-4978-995A-537DA7AD37CA",
                Name = "Stiffener",
                TableName = ContainerName,
                ContainerName = ContainerName,
                ContainerGuid = ContainerGuid,
                Params = new List<ParamDefinition<Stiffener>>
                {
                    new ParamDefinition<Stiffener>(0, "Name", ParamType.String,
                        pObj => pObj?.Name,
                        (project, pObj, val) => { pObj.Name = val.ToString(); }),

                    new ParamDefinition<Stiffener>(1, "Material", ParamType.Reference,
                        pObj => pObj?.Material,
                        SetMaterial),

                    new ParamDefinition<Stiffener>(2, "Decrease", ParamType.Real,
                        pObj => pObj?.Decrease),

                    new ParamDefinition<Stiffener>(3, "Thickness[mm]", ParamType.Enum,
                        pObj => pObj?.Thickness,
                        (project, stiffener, val) => stiffener.Thickness = (StiffenerThickness)val),

                    new ParamDefinition<Stiffener>(4, "Position x", ParamType.Real,
                        pObj => pObj?.PositionX,
                        (project, stiffener, val) =>
                            stiffener.PositionX = double.Parse(val.ToString())),

                    new ParamDefinition<Stiffener>(5, "Coord. definition", ParamType.Enum,
                        pObj => pObj?.CoordinateSystem,
                        (project, stiffener, val) => stiffener.CoordinateSystem = (CoordinateSystemType)val),

                    new ParamDefinition<Stiffener>(6, "Repeat (n)", ParamType.Integer,
                        pObj => pObj?.Repeat,
                        (project, stiffener, val) => stiffener.Repeat = int.Parse(val.ToString())),

                    new ParamDefinition<Stiffener>(7, "Regularly", ParamType.Integer,
                        pObj => pObj?.Regularity,
                        (project, stiffener, val) => stiffener.Regularity = int.Parse(val.ToString()) != 0),

                    new ParamDefinition<Stiffener>(8, "Delta x", ParamType.Real,
                        pObj => pObj?.DeltaX,
                        (project, stiffener, val) => 
                            stiffener.DeltaX = double.Parse(val.ToString())),

                    new ParamDefinition<Stiffener>(9, " On begin", ParamType.Enum,
                        pObj => pObj?.StiffenerOnStart,
                        (project, stiffener, val) => stiffener.StiffenerOnStart = int.Parse(val.ToString()) != 0),

                    new ParamDefinition<Stiffener>(10, "On end", ParamType.Enum,
                        pObj => pObj?.StiffenerOnEnd,
                        (project, stiffener, val) => stiffener.StiffenerOnEnd = int.Parse(val.ToString()) != 0),

                    new ParamDefinition<Stiffener>(11, "Reference Table", ParamType.SubTable,
                        GetGeometryTableForStiffener,
                        SetGeometryOfStiffener),
                }
            };
        }

        /// <summary>
        /// Trims the value's string form, then takes the first material whose key equals it
        /// exactly, with case counting. For example, " Steel A " becomes "Steel A" and does not
        /// match a key "steel a". This differs from the case-insensitive member lookup used for
        /// openings.
        /// </summary>
        private static void SetMaterial(Project proj, Stiffener stiffener, object arg3)
        {
            string materialName = arg3.ToString().Trim();
            stiffener.Material = proj.Materials.FirstOrDefault(x => x.Key.Equals(materialName)).Value;
        }

        private void SetGeometryOfStiffener(Project arg1, Stiffener stiffener, object arg3)
        {
        }

        private object GetGeometryTableForStiffener(Stiffener stiffener)
        {
            return stiffener.CoordinateSystem;
        }
    }
}
