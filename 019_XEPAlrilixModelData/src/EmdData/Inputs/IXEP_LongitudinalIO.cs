using System.Collections.Generic;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Podelna výztuž
    /// </summary>
    public interface IXEP_LongitudinalIO
    {
        /// <summary>
        /// Materiál
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// Místa podélné výztuže
        /// </summary>
        List<IXEP_LongitudinalItemIO> LongItems { get; set; }
    }
}
