using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Doplòující údaj o pøítomnosti prováìní ve vìtší nebo stejné konstrukèních fází... Jednoduchý znakový øetìzec je použitý pro typ stringa. Znak "*" vytìsòuje
    /// karty bez matice.
    /// </summary>
    public interface IXEP_EmdPresenceInStageData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Sets the stage Id that this presence entry refers to; Create returns that Id as a plain
        /// string.
        /// </summary>
        void CreateFrom(string conStageId);

        string Create();

        string ConStageId { get; }
    }
}
