/*
 * Soil parameters as plain settable values, with no checks or derived results. Type defaults to
 * Undrained and C1z to Flexible, their zero members. Which numeric fields matter for each Type is
 * left to the code that reads them.
 */
using System;


namespace Ralnelix.Structural.Analysis.ModelData
{
    public class SubSoil : ProjectObjectBase
    {
        public string Description { get; set; }
        public SubSoilType Type { get; set; }
        public double SpecificWeight { get; set; }
        public double Fi { get; set; }
        public double SigmaOc { get; set; }
        public double C { get; set; }
        public double Cu { get; set; }
        public double C1x { get; set; }
        public double C1y { get; set; }
        public double Stiffness { get; set; }
        public double C2x { get; set; }
        public double C2y { get; set; }
        public C1z C1z { get; set; }
    }//class SubSoil
}//namespace Ralnelix.Structural.Analysis.ModelData
