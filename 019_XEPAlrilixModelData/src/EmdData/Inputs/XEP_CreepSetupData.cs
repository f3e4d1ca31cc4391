namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Concrete class that implements the IXEP_CreepSetupData interface
    /// </summary>
    public class XEP_CreepSetupData : IXEP_CreepSetupData
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public XEP_CreepSetupData()
        {
            // All three start at zero, so an unset setup reads as type 0 with a zero Phi and RH.
            TypePhi = 0;
            Phi = 0;
            RH = 0;
        }

        public int TypePhi { get; set; }

        public double Phi { get; set; }

        public double RH { get; set; }

    }
}
