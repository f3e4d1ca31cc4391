using System;
using System.Collections;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Class CrossSection
    /// </summary>
    public class CrossSection : ProjectObjectBase
    {
        /// <summary>
        /// The Profile shape
        /// </summary>
        public Enums.ProfileShape ProfileShape { get; set; }

        /// <summary>
        /// The name of the family type in the BIM
        /// </summary>
        public string BIMSectionName { get; set; }

        /// <summary>
        /// The name of the family name in the BIM
        /// </summary>
        public string BIMFamilyName { get; set; }

        /// <summary>
        /// The name of the section in the FEM model
        /// </summary>
        public string FEMSectionName { get; set; }

        /// <summary>
        /// The Catalog of the section in the FEM model 
        /// </summary>
        public string FEMCatalog { get; set; }

        /// <summary>
        ///The Catalog Id of the section in the FEM model 
        /// </summary>
        public long FEMCatalogId { get; set; }

        /// <summary>
        /// Parameters of the shape
        /// </summary>
        public Parameters Parameters { get; set; }

        /// <summary>
        /// PolygonPoints of polygon
        /// </summary>
        public ArrayList PolygonPoints { get; set; }

        /// <summary>
        /// GetMaterial
        /// </summary>
        public Material Material
        {
            get
            {
                Material material = null;
                // Parameters must not be null; only the constructors set it.
                IEnumerator enumerator = Parameters.Enumerator;
                // The enumerator comes from the shared Parameters object, so it is reset first in
                // case an earlier read left it part way through.
                enumerator.Reset();
                while (enumerator.MoveNext())
                {
                    ModelDataParameter p = enumerator.Current as ModelDataParameter;
                    if (p != null && p.Type == Enums.ParameterValueType.MaterialType)
                    {
                        // The first material-type parameter is used. If its value is not a
                        // Material, the result is null and the loop does not look further.
                        material = p.ParameterValue as Material;
                        break;
                    }
                }
                return material;
            }
        }

        /// <summary>
        /// Detailed
        /// </summary>
        public string Detailed { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public CrossSection()
        {
            ProfileShape = Enums.ProfileShape.Unknown;
            BIMSectionName = string.Empty;
            BIMFamilyName = string.Empty;
            FEMSectionName = string.Empty;
            FEMCatalog = string.Empty;
            Parameters = new Parameters();
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="name">Name</param>
        public CrossSection(int id, string name)
        {
            Id = id;
            Name = name;
            ProfileShape = Enums.ProfileShape.Unknown;
            BIMSectionName = string.Empty;
            BIMFamilyName = string.Empty;
            FEMSectionName = string.Empty;
            FEMCatalog = string.Empty;
            Parameters = new Parameters();
        }
        
        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            // The parameter names "B", "H" and "D" are looked up; a missing one is treated as
            // null.
            ModelDataParameter parB = Parameters["B"];
            ModelDataParameter parH = Parameters["H"];
            ModelDataParameter parD = Parameters["D"];

            string value = string.Empty;
            if (parB != null)
            {
                // Values are rounded to 2 decimals. With B alone it is shown twice; for example B
                // = 0.3 gives "(0.3 , 0.3)".
                value = "(" + Math.Round(Convert.ToDouble(parB.ParameterValue), 2) + " , ";
                if (parH != null)
                {
                    value += Math.Round(Convert.ToDouble(parH.ParameterValue), 2) + ")";
                }
                else if (parD != null)
                {
                    value += Math.Round(Convert.ToDouble(parD.ParameterValue), 2) + ")";
                }
                else
                {
                    // A B-only section is shown as square.
                    value += Math.Round(Convert.ToDouble(parB.ParameterValue), 2) + ")";
                }
            }
            else if (parD != null)
            {
                // A circular section with only D set gives, for example, "(0.5)".
                value = "(" + Math.Round(Convert.ToDouble(parD.ParameterValue), 2) + ")";
            }

            // The BIM names are always included, so an empty name still leaves the brackets and "
            // - ".
            return BIMSectionName + value + " - " + BIMFamilyName;
        }
    }
}
