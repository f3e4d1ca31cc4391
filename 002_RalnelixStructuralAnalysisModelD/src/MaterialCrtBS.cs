/*
 * Stores one material record: name, type, unit mass, Young's modulus, Poisson coefficient and
 * compressive strength. It is filled through the full constructor or the setters, and no value is
 * checked or derived.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class MaterialCrtBS : ProjectObjectBase
    {
        private string materialName;
        private string materialType;
        private double unitMass;
        private double youngsModulus;
        private double poissonCoeff;
        private double compressiveStrength;

        #region Public Constructors
        /// <summary>
        /// Leaves the strings null, the numbers 0 and Name unset.
        /// </summary>
        public MaterialCrtBS() { }

        public MaterialCrtBS(int id, string materialName,string materialType, double unitMass, double youngsModulus, double poissonCoeff, double compressiveStrength)
        {
            this.Id = id;
            // Name is built from the id and not from materialName; id 7 gives "MaterialCrtBS7".
            // The materialName argument only fills MaterialName.
            this.Name = "MaterialCrtBS" + id.ToString();
            this.materialName = materialName;
            this.materialType = materialType;
            this.unitMass = unitMass;
            this.youngsModulus = youngsModulus;
            this.poissonCoeff = poissonCoeff;
            this.compressiveStrength = compressiveStrength;
        }

        #endregion

        #region Public Properties

        public string MaterialName
        {
            get { return materialName; }
            set { materialName = value; }
        }

        public string MaterialType
        {
            get { return materialType; }
            set { materialType = value; }
        }

        public double UnitMass
        {
            get { return unitMass; }
            set { unitMass = value; }
        }

        public double YoungsModulus
        {
            get { return youngsModulus; }
            set { youngsModulus = value; }
        }

        public double PoissonCoeff
        {
            get { return poissonCoeff; }
            set { poissonCoeff = value; }
        }

        public double CompressiveStrength
        {
            get { return compressiveStrength; }
            set { compressiveStrength = value; }
        }
        #endregion
    }
}
