/*
 * Extension methods that classify a CrossSection by its FEMCatalog string and material, then
 * derive its catalog name, catalog type label, type name and numeric catalog id. The Is*
 * predicates are the building blocks that GetCatalogType, GetCrossSectionType and GetCatalogId
 * use. Steel is always tested first and takes the section's own FEM name and id. Other sections
 * fall back to the two static shape tables below. GetCatalog works the other way round: it picks a
 * catalog string from the material type and shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;


namespace Ralnelix.Tek.Utilities
{
    public static class CrossSectionConverter
    {
        /// <summary>
        /// Ids for shapes in the concrete catalog. FullRectangle maps to 0, which is also the
        /// fallback GetCatalogId returns for an unknown shape, so an id of 0 alone does not
        /// identify a rectangle.
        /// </summary>
        public static readonly Dictionary<ProfileShape, int> ConcreteProfileCatalogTable = new Dictionary<ProfileShape, int>
        {
            {ProfileShape.FullRectangle,0},
            {ProfileShape.IShape,1},
            {ProfileShape.TShape,2},
            {ProfileShape.LShape,3},
            {ProfileShape.FullRound,4},
            {ProfileShape.FullOval,5},
            {ProfileShape.LInverted,6}

        };


        /// <summary>
        /// Ids for shapes in the geometric catalog. GetCatalog also checks membership in this table
        /// to route a non-steel section to the geometric catalog, whatever its material.
        /// </summary>
        public static readonly Dictionary<ProfileShape, int> GeometricProfileCatalogTable = new Dictionary<ProfileShape, int>
        {
            {ProfileShape.UShape,7},
            {ProfileShape.XShape,9},
            {ProfileShape.ZShape,10},
            {ProfileShape.OShape,11},
            {ProfileShape.CShape,12},
            {ProfileShape.Polygon,14}
        };


        public static bool IsSteelCrossSection(this CrossSection crossSection)
        {
            return crossSection.Material.IsSteel();
        }

        public static bool IsRolledCatalog(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals(CrossSectionCatalogConstants.RolledSectionCatalog);
        }

        /// <summary>
        /// The thin-walled catalog counts here, so GetParametersToWrite sends it through the shape
        /// parameter maps. GetCatalogType has no case for it and labels it "Rolled".
        /// </summary>
        public static bool IsParameterMapCatalog(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals(CrossSectionCatalogConstants.ConcreteSectionCatalog) ||
                crossSection.FEMCatalog.Equals(CrossSectionCatalogConstants.TimberSectionCatalog)
            || crossSection.FEMCatalog.Equals(CrossSectionCatalogConstants.GeometricSectionCatalog)
            || crossSection.FEMCatalog.Equals(CrossSectionCatalogConstants.ThinWalledGeometryCatalog);

        }


        public static bool IsNumericalSection(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals(CrossSectionCatalogConstants.NumericalSectionName);
        }

        public static bool IsGeneralSection(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals(CrossSectionCatalogConstants.GeneralSectionCatalog);

        }

        /// <summary>
        /// A FEMCatalog that matches none of the cases, including the paired, built-in and
        /// thin-walled catalogs, falls to "Rolled".
        /// </summary>
        public static string GetCatalogType(this CrossSection crossSection)
        {
            switch (crossSection.FEMCatalog)
            {
                case CrossSectionCatalogConstants.ConcreteSectionCatalog:
                    return "Concrete";
                case CrossSectionCatalogConstants.TimberSectionCatalog:
                    return "Timber";
                case CrossSectionCatalogConstants.GeometricSectionCatalog:
                    return "Geometric";
                case CrossSectionCatalogConstants.GeneralSectionCatalog:
                    return "General";
                case CrossSectionCatalogConstants.NumericalSectionName:
                    return "Numeric";
                default:
                    return "Rolled";
            }

        }


        /// <summary>
        /// The checks run in order, and the first match wins. A steel section reports its FEM name
        /// even when its catalog is numerical or general.
        /// </summary>
        public static string GetCrossSectionType(this CrossSection crossSection)
        {
            if (crossSection.IsSteelCrossSection())
            {
                return crossSection.FEMSectionName;
            }
            if (crossSection.IsNumericalSection())
            {
                return crossSection.BIMSectionName;
            }
            if (crossSection.IsGeneralSection())
            {
                return CrossSectionCatalogConstants.GeneralSectionName;
            }

            return crossSection.ProfileShape.OwnName();

        }

        /// <summary>
        /// The concrete table is searched before the geometric one. The two tables share no shape,
        /// so the order only matters if a shape is later added to both.
        /// </summary>
        public static long GetCatalogId(this CrossSection crossSection)
        {
            if (crossSection.IsSteelCrossSection())
            {
                return crossSection.FEMCatalogId;

            }

            if (ConcreteProfileCatalogTable.ContainsKey(crossSection.ProfileShape))
            {
                return ConcreteProfileCatalogTable[crossSection.ProfileShape];
            }
            if (GeometricProfileCatalogTable.ContainsKey(crossSection.ProfileShape))
            {
                return GeometricProfileCatalogTable[crossSection.ProfileShape];
            }


            return 0;
        }

        /// <summary>
        /// The order of checks decides the result. Steel wins first. Next, any shape in the
        /// geometric table takes the geometric catalog even for concrete or timber; for example, a
        /// concrete UShape gives the geometric catalog. Only after that do concrete and timber get
        /// their own catalogs.
        /// </summary>
        public static string GetCatalog(this CrossSection crossSection)
        {
            MaterialType materialType;

            // The result of TryParse is ignored. When the material type string does not parse,
            // materialType stays at the enum's default value and the comparisons below run against
            // that default.
            Enum.TryParse(crossSection.Material.Type, out materialType);

            if (materialType == MaterialType.Steel)
            {
                return CrossSectionCatalogConstants.RolledSectionCatalog;
            }
            if (GeometricProfileCatalogTable.Keys.Contains(crossSection.ProfileShape))
            {
                return CrossSectionCatalogConstants.GeometricSectionCatalog;
            }
            if (materialType == MaterialType.Concrete)
            {
                return CrossSectionCatalogConstants.ConcreteSectionCatalog;
            }
            if (materialType == MaterialType.Timber)
            {
                return CrossSectionCatalogConstants.TimberSectionCatalog;
            }


            // Any other material with a shape outside the geometric table gets an empty catalog
            // string.
            return "";
        }




    }



}
