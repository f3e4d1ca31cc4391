/*
 * Material record holding name, type, unit mass, Young's modulus, Poisson coefficient and
 * compressive strength. The full constructor copies each argument, while the parameterless one
 * leaves strings null and numbers zero.
 */
namespace Ralnelix.Structural.ModelData
{
    public class MaterialCrtBS : ProjectObjectBase
    {
        public MaterialCrtBS()
        {
        }

        public MaterialCrtBS(int id, string materialName, string materialType, double unitMass, double youngsModulus,
            double poissonCoeff, double compressiveStrength)
        {
            Id = id;
            // Name is built from the prefix and the id, not from materialName, so id 3 gives
            // "MaterialCrtBS3".
            Name = "MaterialCrtBS" + id;
            MaterialName = materialName;
            MaterialType = materialType;
            UnitMass = unitMass;
            YoungsModulus = youngsModulus;
            PoissonCoeff = poissonCoeff;
            CompressiveStrength = compressiveStrength;
        }


        public string MaterialName { get; set; }

        public string MaterialType { get; set; }

        public double UnitMass { get; set; }

        public double YoungsModulus { get; set; }

        public double PoissonCoeff { get; set; }

        public double CompressiveStrength { get; set; }
    }
}
