/*
 * Carries construction-stage ids. XEP_EmdPresenceInStagesData.Create fills it with one id per
 * stored entry, in order, starting from this empty list.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;

namespace XEP_AlrilixModelData.EmdData.Inputs.Concrete
{
    /// <summary>
    /// Concrete class that implements the IXEP_PresenceInStageIO interface
    /// </summary>
    class XEP_PresenceInStageIO : IXEP_PresenceInStageIO
    {
        public XEP_PresenceInStageIO()
        {
            ConStageIds = new List<string>();
        }

        #region IXEP_PresenceInStageIO implementation

        public IList<string> ConStageIds { get; set; }

        #endregion
    }
}
