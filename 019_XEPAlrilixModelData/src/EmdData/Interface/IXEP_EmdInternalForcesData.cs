using System.Collections.Generic;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Forces of one load combination in a section, plus a list of sub-combinations that each carry
    /// their own six components.
    /// </summary>
    public interface IXEP_EmdInternalForcesData : IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    {
        string Name();

        /// <summary>
        /// Identifikátor
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Oznaèení, zda se vstupnímu prvku jedná o kritickou kombinaci.
        /// </summary>
        int IsCritical { get; }

        /// <summary>
        /// Seznam kombinací
        /// </summary>
        List<IXEP_EmdInternalForcesSubCombiData> InternalForceSubCombiData { get; }
    }
}
