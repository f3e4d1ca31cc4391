using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// One sub-combination within a combination, with its own six force components. Name, CombiKey
    /// and IsValid have no setters in this interface.
    /// </summary>
    public interface IXEP_EmdInternalForcesSubCombiData : IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Id atribute 'Name'
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Id z atributu 'CombiKey'
        /// </summary>
        string CombiKey { get; }

        /// <summary>
        /// 0 – kombinace externích sil není ve finálním stavu relevantní 1 – kombinace externích sil je ve finálním stavu relevantní
        /// </summary>
        bool IsValid { get; }
    }
}
