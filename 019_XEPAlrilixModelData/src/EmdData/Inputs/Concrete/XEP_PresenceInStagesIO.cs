/*
 * Groups any number of presence-in-stage inputs in one list, which starts empty and can be
 * replaced through the setter.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;

namespace XEP_AlrilixModelData.EmdData.Inputs.Concrete
{
    class XEP_PresenceInStagesIO : IXEP_PresenceInStagesIO
    {
        public XEP_PresenceInStagesIO()
        {
            ConStages = new List<IXEP_PresenceInStageIO>();
        }

        #region IXEP_PresenceInStagesIO implementation

        public IList<IXEP_PresenceInStageIO> ConStages { get; set; }

        #endregion
    }
}
