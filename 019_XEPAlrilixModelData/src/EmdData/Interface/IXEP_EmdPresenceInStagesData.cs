using System.Collections.Generic;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Doplòující údaje o pøítomnosti prování ve vìtší nebo stejné konstrukèní fáze.
    /// </summary>
    public interface IXEP_EmdPresenceInStagesData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Vytvoøí odpovídajtící data ve formìe IXEP_PresenceInStageIO
        /// </summary>
        /// <returns></returns>
        IXEP_PresenceInStageIO Create();

        /// <summary>
        /// Input is a list of Id strings, while ConStageData holds data objects that each carry one
        /// ConStageId. Create returns them as an IXEP_PresenceInStageIO.
        /// </summary>
        void CreateFrom(List<string> conStageIds);

        /// <summary>
        /// ID PhasePresence
        /// </summary>
        List<IXEP_EmdPresenceInStageData> ConStageData { get; }
    }
}
