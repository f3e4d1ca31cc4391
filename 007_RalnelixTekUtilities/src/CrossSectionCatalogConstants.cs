/*
 * Catalog identifier strings that CrossSectionConverter compares against a section's FEMCatalog
 * with exact, case-sensitive equality to classify the section. It also holds two names for
 * sections that fall outside those catalogs.
 */
namespace Ralnelix.Tek.Utilities
{
    public class CrossSectionCatalogConstants
    {

        public const string RolledSectionCatalog = "EP_CssLib.EP_ProfLib_Rolled.1";
        public const string ConcreteSectionCatalog = "EP_CssLib.EP_ProfLib_Concrete.1";
        public const string GeometricSectionCatalog = "EP_CssLib.EP_ProfLib_Geometric.1";
        public const string TimberSectionCatalog = "EP_CssLib.EP_ProfLib_Timber.1";
        public const string GeneralSectionCatalog = "EP_CssLibGeneral.EP_ProfLib_General.1";
        public const string PairedSectionCatalog = "EP_CssLib.EP_ProfLib_SectionPairs.1";
        public const string BuildInSectionCatalog = "EP_CssLib.EP_ProfLib_BuildInBeams.1";
        public const string ThinWalledGeometryCatalog = "EP_CssLib.EP_ProfLib_GeomThinWalled.1";


        /// <summary>
        /// IsNumericalSection compares this name directly against FEMCatalog, so it works as a
        /// catalog value as well as a label.
        /// </summary>
        public const string NumericalSectionName = "Numerical Sections";
        public const string GeneralSectionName = "General Sections";
    }

}
