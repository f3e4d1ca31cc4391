/*
 * Holds a material's identity, code, type name and physical properties. The constructors form a
 * chain: each overload calls the next shorter one and then sets one more field, so every path
 * starts from the parameterless defaults.
 */
namespace Ralnelix.Structural.ModelData
{
    public class Material : ProjectObjectBase
    {
        public enum MaterialCode
        {
            Unknown,
            BritishConcrete,
            None,

            // Name of the CAD link's core (005).
            CustomCode
        }

        public Material.MaterialCode CountryMaterialCode { get; set; }
        public string Type { get; set; }
        public double ThermalExpansion { get; set; }
        public double UnitMass { get; set; }
        public double EModulus { get; set; }
        public double PoissonCoeff { get; set; }
        public bool IndependentGmodulus { get; set; }
        public double GModulus { get; set; }
        public double LogDecrement { get; set; }
        public int Colour { get; set; }

        public double ThermalExpansionForFireResistance { get; set; }
        public double SpecificHeat { get; set; }
        public double ThermalConductivity { get; set; }
        public double UltimateStrength { get; set; }
        public double YieldStrength { get; set; }
        public double CompressiveStrength { get; set; }

        /// <summary>
        /// Numeric properties not set here stay 0; Colour starts at 1, and both Name and Type start
        /// as "Unknown".
        /// </summary>
        public Material()
        {
            CountryMaterialCode = MaterialCode.Unknown;
            Name = "Unknown";
            Type = "Unknown";
            Colour = 1;
        }

        public Material(int id, string name)
            : this()
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// One strength value feeds both YieldStrength and CompressiveStrength, while
        /// UltimateStrength stays 0.
        /// </summary>
        public Material(int id, string name, double strength)
            : this(id, name)
        {
            YieldStrength = strength;
            CompressiveStrength = strength;
        }

        public Material(int id, string name, double strength, string matType)
            : this(id, name, strength)
        {
            Type = matType;
        }

        public Material(int id, string name, double strength, string matType, MaterialCode contryMatCode)
            : this(id, name, strength, matType)
        {
            CountryMaterialCode = contryMatCode;
        }
    }
}
