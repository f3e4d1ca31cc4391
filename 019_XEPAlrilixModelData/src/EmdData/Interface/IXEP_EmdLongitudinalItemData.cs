/*
 * Single-method interface: CreateEmdElement builds an EMD element from one longitudinal input item
 * passed as a parameter, not through a separate CreateFrom call as IXEP_EmdLongitudinalData does.
 */
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    public interface IXEP_EmdLongitudinalItemData
    {
        /// <summary>
        /// Aktualizavá data
        /// </summary>
        /// <param name="longitudinalIO"></param>
        IXEP_EmdElement CreateEmdElement(IXEP_LongitudinalItemIO longitudinalIO);
    }
}
