/*
 * Describes a section profile: a shape, BIM and FEM names, a catalog name and id, a parameter set
 * and optional polygon points. Material is not kept in a field; it is found by scanning the
 * parameters for the first one of material type. ToString builds a label from the BIM section
 * name, rounded B, H or D values and the BIM family name. Both constructors set empty strings and
 * a new Parameters. FEMCatalogId and PolygonPoints are left at 0 and null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class CrossSection : ProjectObjectBase
    {
        private ProfileShape profileShape;
        private String _BIMSectionName;
        private String _BIMFamilyName;
        private String _FEMSectionName;
        private String _FEMCatalog;
        private long _FEMCatalogId;
        private Parameters parameters;
        /// <summary>
        /// Neither constructor creates this list, so PolygonPoints is null until assigned.
        /// </summary>
        private System.Collections.ArrayList polygonPoints;

        #region Constructors
        public CrossSection()
        {
            this.profileShape = Enums.ProfileShape.Unknown;
            this._BIMSectionName = String.Empty;
            this._BIMFamilyName = String.Empty;
            this._FEMSectionName = String.Empty;
            this._FEMCatalog = String.Empty;
            this.parameters = new Parameters();

        }

        /// <summary>
        /// Sets the same defaults as the parameterless constructor, plus Id and Name from the
        /// arguments.
        /// </summary>
        public CrossSection(int id, string name)
        {
            this.Id = id;
            this.Name = name;
            this.profileShape = Enums.ProfileShape.Unknown;
            this._BIMSectionName = String.Empty;
            this._BIMFamilyName = String.Empty;
            this._FEMSectionName = String.Empty;
            this._FEMCatalog = String.Empty;
            this.parameters = new Parameters();
        }
        #endregion

        #region Properties
        public Enums.ProfileShape ProfileShape
        {
            get { return this.profileShape; }
            set { this.profileShape = value; }
        }

        public String BIMSectionName
        {
            get { return this._BIMSectionName; }
            set { this._BIMSectionName = value; }
        }

        public String BIMFamilyName
        {
            get { return this._BIMFamilyName; }
            set { this._BIMFamilyName = value; }
        }

        public String FEMSectionName
        {
            get { return this._FEMSectionName; }
            set { this._FEMSectionName = value; }
        }

        public String FEMCatalog
        {
            get { return this._FEMCatalog; }
            set { this._FEMCatalog = value; }
        }

        public long FEMCatalogId
        {
            get { return this._FEMCatalogId; }
            set { this._FEMCatalogId = value; }
        }

        public Parameters Parameters
        {
            get { return this.parameters; }
            set { this.parameters = value; }
        }

        public System.Collections.ArrayList PolygonPoints
        {
            get { return this.polygonPoints; }
            set { this.polygonPoints = value; }
        }

        /// <summary>
        /// Read-only; walks the parameters in order and returns the value of the first one whose
        /// Type is MaterialType. The result is null if none matches, or if that value is not a
        /// Material.
        /// </summary>
        public Material Material
        {
            get
            {
                Material material = null;
                System.Collections.IEnumerator enumerator = this.parameters.Enumerator;
                // Reset moves the enumerator before the first item, so the scan starts from the
                // beginning even if the enumerator was advanced earlier.
                enumerator.Reset();

                while (enumerator.MoveNext())
                {
                    // Items that are not ModelDataParameter become null through as and are
                    // skipped.
                    ModelDataParameter parameter = enumerator.Current as ModelDataParameter;

                    if (parameter != null)
                    {

                        if (parameter.Type == Enums.ParameterValueType.MaterialType)
                        {
                            material = parameter.ParameterValue as Material;
                            break;
                        }
                    }
                }
                return material;

            }
        }
        #endregion Properties

        #region Public Methods
        public override string ToString()
        {
            ModelDataParameter paramB = this.parameters["B"];
            ModelDataParameter paramH = this.parameters["H"];
            ModelDataParameter paramD = this.parameters["D"];
            string strParam = String.Empty;
            if (paramB != null)
            {
                // When B exists, the second number is H, or else D, or else B again. For example,
                // B 0.3 alone gives "(0.3 , 0.3)".
                strParam = "(" + Math.Round(Convert.ToDouble(paramB.ParameterValue), 2) + " , ";
                if (paramH != null)
                    strParam += Math.Round(Convert.ToDouble(paramH.ParameterValue), 2) + ")";
                else if (paramD != null)
                    strParam += Math.Round(Convert.ToDouble(paramD.ParameterValue), 2) + ")";
                else
                    strParam += Math.Round(Convert.ToDouble(paramB.ParameterValue), 2) + ")";
            }
            else if (paramD != null)
            {
                // With only D, a single value is shown, e.g. D 0.456 gives "(0.46)".
                strParam = "(" + Math.Round(Convert.ToDouble(paramD.ParameterValue), 2) + ")";
            }

            // With neither B nor D, strParam stays empty and the label is the section name, " - ",
            // then the family name.
            return _BIMSectionName + strParam + " - " + _BIMFamilyName;
        }
        #endregion
    }
}
