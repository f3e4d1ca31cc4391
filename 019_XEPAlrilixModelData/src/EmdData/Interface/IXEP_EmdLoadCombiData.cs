using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Load combination as read from the model. LoadName is the only member with a setter. Type,
    /// LimitState, CombiType and ActionType are integer codes, and ConStage names a construction
    /// stage by its string Id.
    /// </summary>
    public interface IXEP_EmdLoadCombiData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Identifikátor
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Typ diagramu pøi únosnosti v MSU: 0 - MSÚ 1 - MSP 2 - Deformace
        /// </summary>
        int Type { get; }

        /// <summary>
        /// Vyskytuje-Ii se prvek v MSÚ: 0 - Pouze v MSP 1 - Pouze v MSÚ
        /// </summary>
        int LimitState { get; }

        /// <summary>
        /// Klíè k datùm kombinace, o upøesòují se jak poèet, tak velikosti jednotlivých zatížení..
        /// </summary>
        string CombiKey { get; }

        /// <summary>
        /// Název zátìžného schématu, pøipadnì název kombinace
        /// </summary>
        string LoadName { get; set; }

        /// <summary>
        /// Typ výpoètu výsledkù: 0 - kvazistatický 1 - charakteristický 3 - únavový 4 - U charakteristických rozmìrù pro potlaèení šíøky trhlin 5 - U charakteristických rozmìrù pro pøekroèení šíøky trhlin 53 - Federativní charakteristické
        /// </summary>
        int CombiType { get; }

        /// <summary>
        /// 0 - Normální zatížení (zatìžovací schéma) 1 - See klíè (kombinace externích zatížení) 2 - Doplòková kombinace (kombinace externích zatížení)
        /// </summary>
        int ActionType { get; }

        /// <summary>
        /// Odkaz na konstrukèní fázi
        /// </summary>
        string ConStage { get; }
    }
}
