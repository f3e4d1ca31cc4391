using System.Collections.Generic;

namespace XEP_AlrilixModelData.EmdData.Inputs.Abstract
{
    /// <summary>
    /// Doplòující údaj o pøítomnosti prování ve vìtší nebo stejné konstrukèní fáze. Jednoduchý znakový øetìzec je použitý pro typ stringw. Znak "*" vytìsòuje karty bez matice.
    /// </summary>
    public interface IXEP_PresenceInStageIO
    {
        /// <summary>
        /// ID doplòujícího PhasePresence
        /// </summary>
        IList<string> ConStageIds { get; set; }
    }

    /// <summary>
    /// Doplòující údaje o pøítomnosti prování ve vìtší nebo stejné konstrukèní fáze.
    /// </summary>
    public interface IXEP_PresenceInStagesIO
    {
        /// <summary>
        /// ID PhasePresence
        /// </summary>
        IList<IXEP_PresenceInStageIO> ConStages { get; set; }
    }
}
