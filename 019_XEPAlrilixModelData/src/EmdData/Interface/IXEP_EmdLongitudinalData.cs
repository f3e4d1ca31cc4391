using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Longitudinal reinforcement of a section, built from IXEP_LongitudinalIO (a material plus a
    /// list of places) and written to an element. There is no method here to read it back.
    /// </summary>
    public interface IXEP_EmdLongitudinalData
    {
        /// <summary>
        /// Aktualizavá data
        /// </summary>
        /// <param name="longitudinalIO"></param>
        void CreateFrom(IXEP_LongitudinalIO longitudinalIO);

        /// <summary>
        /// Osatvaa se isnku pro vytvoøení emd elementu
        /// </summary>
        /// <returns></returns>
        IXEP_EmdElement CreateEmdElement();     
    }
}
