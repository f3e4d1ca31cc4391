using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// One reinforcing bar of a section, with its component, position, diameter, material and stage
    /// flags, converted to and from IXEP_BarIO and model elements.
    /// </summary>
    public interface IXEP_EmdBarData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Z aktualizovaných dat v aktuálním objektu vytvoøí objekt IXEP_EmdBarData a navrátí ho
        /// </summary>
        /// <returns></returns>
        IXEP_BarIO Create();

        /// <summary>
        /// The component, material name and both flags are passed separately from barIO rather than
        /// read from it.
        /// </summary>
        void CreateFrom(IXEP_BarIO barIO, int compID, string matName,int isActive, int isDetailing);

        /// <summary>
        /// Takes only the component and the active flag besides barIO; no material name or
        /// detailing flag is passed.
        /// </summary>
        void CreateFrom(IXEP_BarIO barIO, int compID, int isActive);

        /// <summary>
        /// Identifikátor komponenty, ke které výztuž patøí
        /// </summary>
        int ComponentID { get; set; }

        /// <summary>
        /// Souøadnice Y, zadána v lokálním souøadném systému (jde o pravolevé systémy)
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Souøadnice Z, zadána v lokálním souøadném systému (jde o pravolevé systémy)
        /// </summary>
        double Y { get; set; }

        /// <summary>
        /// Prùmìr výztuže v prvku
        /// </summary>
        double D { get; set; }

        /// <summary>
        /// Materiál
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// U modelù s konstrukèními stavy: 1 pokud je aktivní v aktuálním konstruèním stavu 0 pokud nie je aktivní v aktuálním konstruèním stavu
        /// </summary>
        int IsActive { get; set; }

        /// <summary>
        ///  Výztuž pøímo v prvku: 1 pro výztuž podélnou municí skuteèné prùmìry 0 pro výztuž v kuse 2 pro výztuž v kuse municí redukované prùmìry (údaj je pro výpis prutu)
        /// </summary>
        int IsDetailing { get; set; }
    }
}
