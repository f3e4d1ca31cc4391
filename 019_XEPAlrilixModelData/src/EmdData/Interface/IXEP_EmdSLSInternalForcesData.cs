using System.Windows;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Úèinky od mezní únosnosti materiálu a únosnosti v MSP a MSU
    /// </summary>
    public interface IXEP_EmdSLSInternalForcesData : IXEP_EmdInternalForcesData, IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Adds a combination key at this level, so SLS forces name their combination directly
        /// rather than only through sub-combinations.
        /// </summary>
        string CombiKey { get; }
    }
}
