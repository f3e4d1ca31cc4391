/*
 * Holds a single construction stage id string: CreateFrom takes it in, Create hands it back, and
 * the inherited members read and write it as an EMD element.
 */
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    public interface IXEP_EmdPrestressLcData : IXEP_EmdElemConvertor
    {
        void CreateFrom(string conStageId);

        string Create();

        /// <summary>
        /// Konstrukèní fáze zdvihu
        /// </summary>
        string ConStageId { get; }
    }
}
