using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Doplòující údaj o vyjmutí z konstrukèní fáze never. Prvek je souèástí modelu nyní, ale je vyloèený od zaèátku fáze never nebo  od zaèátku fáze deconstr, pokud ted se nenachází v modelu. P
    /// okud je konstrukèní faze never (nanebo podøízená) pak je prvek vylouèen od zaèátku konstrukèních fází, ve kterych nemá býti ale zaèal byti poprvé a to od zaèátko fáze podøízené nebo opìt od zaèátku fáze deconstr, pokud v tuto chvíli nemá být.
    /// Jednoduchý znakový øetìzc je použitý pro typ stringw. Znak "*" vytìsòuje karty bez matice.
    /// </summary>
    public interface IXEP_EmdStageRemovingData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Same string-Id shape as the presence and prestress stage data, but it marks the stage of
        /// removal rather than of presence.
        /// </summary>
        void CreateFrom(string conStageId);

        string Create();

        string ConStageId { get; }
    }
}
