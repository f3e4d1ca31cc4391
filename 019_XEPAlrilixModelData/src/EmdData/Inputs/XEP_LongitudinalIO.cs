using System.Collections.Generic;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Concrete class that implements the IXEP_LongitudinalIO interface
    /// </summary>
    public class XEP_LongitudinalIO : IXEP_LongitudinalIO
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public XEP_LongitudinalIO()
        {
            // Starts with an empty material reference and an empty list, so callers can add items
            // without a null check.
            RefMaterial = string.Empty;
            LongItems = new List<IXEP_LongitudinalItemIO>();
        }

        public string RefMaterial { get; set; }
        
        public List<IXEP_LongitudinalItemIO> LongItems { get; set; }
    }
}
