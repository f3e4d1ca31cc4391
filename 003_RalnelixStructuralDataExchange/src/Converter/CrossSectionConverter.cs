/*
 * Classifies a cross-section by its FEM catalog string and derives from that the catalog type,
 * section type and section name written out for it. Every catalog test compares the FEMCatalog
 * text exactly and case-sensitively, except the steel test, which asks the material.
 * GetCrossSectionType and GetCrossSectionName chain these tests in a fixed order, so when several
 * match, the first one checked decides the result.
 */
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using System;

namespace Ralnelix.Structural.DataExchange.Converter
{
    public static class CrossSectionConverter
    {
        public static bool IsSteelCrossSection(this CrossSection crossSection)
        {
            return crossSection.Material.IsSteel();
        }

        public static bool IsRolledCatalog(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Rolled.1");
        }

        /// <summary>
        /// True only for the concrete, timber, geometric and thin-walled geometric catalogs;
        /// rolled, numerical and general sections are not among them.
        /// </summary>
        public static bool IsParameterMapCatalog(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Concrete.1") ||
                   crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Timber.1") ||
                   crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_Geometric.1") ||
                   crossSection.FEMCatalog.Equals("EP_CssLib.EP_ProfLib_GeomThinWalled.1");
        }

        public static bool IsNumericalSection(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals("Numerical Sections");
        }

        public static bool IsGeneralSection(this CrossSection crossSection)
        {
            return crossSection.FEMCatalog.Equals("EP_CssLibGeneral.EP_ProfLib_General.1");
        }

        /// <summary>
        /// Any catalog without its own case falls to Rolled, including the thin-walled geometric
        /// catalog that IsParameterMapCatalog accepts and any unknown catalog text.
        /// </summary>
        public static string GetCatalogType(this CrossSection crossSection)
        {
            switch (crossSection.FEMCatalog)
            {
                case "EP_CssLib.EP_ProfLib_Concrete.1":
                    return "Concrete";
                case "EP_CssLib.EP_ProfLib_Timber.1":
                    return "Timber";
                case "EP_CssLib.EP_ProfLib_Geometric.1":
                    return "Geometric";
                case "EP_CssLibGeneral.EP_ProfLib_General.1":
                    return "General";
                case "Numerical Sections":
                    return "Numeric";
                default:
                    return "Rolled";
            }
        }

        /// <summary>
        /// Steel is checked first, so a steel section in the numerical catalog still returns its
        /// FEM section name; only non-steel sections outside the numerical and general catalogs
        /// fall through to the profile shape's own name.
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
                return "General Sections";
            }

            return crossSection.ProfileShape.OwnName();
        }

        /// <summary>
        /// The scaffold test must come before the catalog test below: if the order were reversed, a
        /// rolled section in a scaffold project would get "CS" instead of its own Name.
        /// </summary>
        public static string GetCrossSectionName(this CrossSection crossSection, bool isScaffoldProject)
        {
            if (crossSection.IsRolledCatalog() && isScaffoldProject)
            {
                return crossSection.Name;
            }
            if (crossSection.IsNumericalSection()||crossSection.IsGeneralSection() || crossSection.IsRolledCatalog())
            {
                return "CS";
            }

            return crossSection.FEMSectionName;
        }
    }
}
