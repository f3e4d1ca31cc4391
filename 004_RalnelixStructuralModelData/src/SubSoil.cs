using System;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Soil layer properties used by surface supports.
    /// </summary>
    public class SubSoil : ProjectObjectBase
    {
        /// <summary>
        /// User description of the Soil layer.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Type of the Soil layer. Option allows you to define the soil layer as cohesive or non-cohesive.
        /// </summary>
        public SubSoilType Type { get; set; }
        /// <summary>
        /// Specific weight of the soil (unit weight).
        /// </summary>
        public double SpecificWeight { get; set; }
        /// <summary>
        /// Angle of internal friction.
        /// </summary>
        public double Fi { get; set; }
        /// <summary>
        /// Initial compressive stress.
        /// </summary>
        public double SigmaOc { get; set; }
        /// <summary>
        /// Cohesion.
        /// </summary>
        public double C { get; set; }
        /// <summary>
        /// Undrained shear strength.
        /// </summary>
        public double Cu { get; set; }
        /// <summary>
        /// Coefficient of subgrade reaction in X.
        /// </summary>
        public double C1x { get; set; }
        /// <summary>
        /// Coefficient of subgrade reaction in Y.
        /// </summary>
        public double C1y { get; set; }
        /// <summary>
        /// Modulus of elasticity, Es
        /// </summary>
        public double Stiffness { get; set; }
        /// <summary>
        /// Coefficient of subgrade horizontal reaction, C2x.
        /// </summary>
        public double C2x { get; set; }
        /// <summary>
        /// Coefficient of subgrade horizontal reaction, C2y.
        /// </summary>
        public double C2y { get; set; }
        /// <summary>
        /// Coefficient of subgrade reaction in orthogonal direction.
        /// </summary>
        public C1z C1z { get; set; }

        /// <summary>
        /// Compares every property except Description with an absolute tolerance of 0.001, whatever
        /// the unit, and ignores the ProjectObjectBase identity. Passing a null subSoil throws.
        /// </summary>
        public bool IsEqualTo(SubSoil subSoil)
        {
            var res = false;
            if (
                Type == subSoil.Type &&
                Math.Abs(SpecificWeight - subSoil.SpecificWeight) < 0.001 &&
                Math.Abs(Fi - subSoil.Fi) < 0.001 &&
                Math.Abs(SigmaOc - subSoil.SigmaOc) < 0.001 &&
                Math.Abs(C - subSoil.C) < 0.001 &&
                Math.Abs(Cu - subSoil.Cu) < 0.001 &&
                Math.Abs(C1x - subSoil.C1x) < 0.001 &&
                Math.Abs(C1y - subSoil.C1y) < 0.001 &&
                Math.Abs(Stiffness - subSoil.Stiffness) < 0.001 &&
                Math.Abs(C2x - subSoil.C2x) < 0.001 &&
                Math.Abs(C2y - subSoil.C2y) < 0.001 &&
                Math.Abs((int)C1z - (int)subSoil.C1z) < 0.001)
            {
                res = true;
            }

            return res;
        }

        public SubSoil()
        {
        }
    }
}
