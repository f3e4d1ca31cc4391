/*
 * Holds five integer settings for carbonation, chlorides, chlorides from sea, freeze-thaw and
 * chemical attack. The constructor sets each to 0, and nothing here limits the values they may
 * take.
 */
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Concrete class that implements the IXEP_CorrosionAttack interface
    /// </summary>
    public class XEP_CorrosionAttack : IXEP_CorrosionAttack
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public XEP_CorrosionAttack()
        {
            Carbonation = 0;
            Chlorides = 0;
            ChloridesFromSea = 0;
            FreezeThaw = 0;
            Chemical = 0;
        }

        public int Carbonation { get; set; }

        public int Chlorides { get; set; }

        public int ChloridesFromSea { get; set; }

        public int FreezeThaw { get; set; }

        public int Chemical { get; set; }
    }
}
