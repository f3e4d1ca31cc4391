/*
 * Builds cross-section entries and stores them in a keyed project collection. The three long Add
 * overloads chain into each other, each supplying one default (no polygon points, then not an
 * update), so every section built from parts is created by the last overload. That overload
 * numbers the section one past the current count and names it with a prefix chosen from the
 * catalog. It then copies the given values onto a new CrossSection and stores it under a string
 * key. Add(CrossSection) instead hands an already built section straight to the base collection.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System.Collections;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class CrossSections : ProjectCollectionBase
    {
        public void Add(CrossSection cs)
        {
            base.Add(cs);
        }

        public CrossSection Add(int id, string materialName, string bimSectionName, string bimFamilyName, string femSectionName, string femCatalog, long femCatalogId, Parameters parameters, ProfileShape profileShape)
        {
            return Add(id, materialName, bimSectionName, bimFamilyName, femSectionName, femCatalog, femCatalogId, parameters, profileShape, null);
        }

        public CrossSection Add(int id, string materialName, string bimSectionName, string bimFamilyName, string femSectionName, string femCatalog, long femCatalogId, Parameters parameters, ProfileShape profileShape, ArrayList polygonPoint)
        {
            return Add(id, materialName, bimSectionName, bimFamilyName, femSectionName, femCatalog, femCatalogId, parameters, profileShape, polygonPoint, false);
        }

        public CrossSection Add(int id, string materialName, string bimSectionName, string bimFamilyName, string femSectionName, string femCatalog, long femCatalogId, Parameters parameters, ProfileShape profileShape, ArrayList polygonPoint, bool isUpdate)
        {
            // The number is one past the current count, so with 4 entries stored the new section
            // gets 5; it is fixed before the key is checked.
            int xsId = Count + 1;
            string prefix = "C_S";
            // This catalog match ignores case, so "general cs" also gives "GCS". Any other
            // catalog, including null (which compares below any string), keeps "C_S".
            if (String.Compare(femCatalog, "General CS", true) == 0)
            {
                prefix = "GCS";
            }
            else if (String.Compare(femCatalog, "Numerical", true) == 0)
            {
                prefix = "NCS";
            }
            // For example, a "Numerical" catalog with 4 entries stored gives "NCS5".
            string femName = prefix + xsId;
            // This test is case-sensitive and needs exactly "General", so "General CS" never
            // matches it. For catalog "General" with 2 entries stored and an empty section name,
            // the section name becomes "C_S3".
            if (String.Compare(femCatalog, "General") == 0 && String.IsNullOrEmpty(femSectionName))
                femSectionName = femName;
            CrossSection cs = new CrossSection(xsId, femName);
            cs.BIMSectionName = bimSectionName;
            cs.BIMFamilyName = bimFamilyName;
            cs.FEMSectionName = femSectionName;
            cs.FEMCatalog = femCatalog;
            cs.FEMCatalogId = femCatalogId;
            cs.Parameters = parameters;
            cs.ProfileShape = profileShape;
            // A null or empty point list leaves PolygonPoints as the constructor set it.
            if (polygonPoint != null && polygonPoint.Count > 0 )
                cs.PolygonPoints = polygonPoint;
            // Updates are keyed by the id alone; new entries are keyed by id plus material id,
            // e.g. "7-3". A key already taken keeps its section, as Add(item) keeps the first
            // item of a name, and that stored section is returned.
            string key = isUpdate ? id.ToString() : id + "-" + (cs.Material != null ? cs.Material.Id.ToString() : "");
            try
            {
                base.Add(key, cs);
            }
            catch (ArgumentException)
            {
                // The section built above is dropped, and its number is not stored in the
                // collection.
                return (CrossSection)base[key];
            }
            return cs;
        }
    }
}
