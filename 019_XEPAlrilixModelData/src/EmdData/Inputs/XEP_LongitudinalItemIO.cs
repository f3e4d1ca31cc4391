namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Concrete class that implements the IXEP_LongitudinalItemIO interface
    /// </summary>
    public class XEP_LongitudinalItemIO : IXEP_LongitudinalItemIO
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public XEP_LongitudinalItemIO()
        {
            // The name starts empty and the diameter, cover type and cover start at zero until
            // set.
            Name = string.Empty;
            Diameter = 0;
            TypeOfCover = 0;
            Cover = 0.0;
        }

        public string Name { get; set; }

        public double Diameter { get; set; }

        public int TypeOfCover { get; set; }

        public double Cover { get; set; }
    }
}
