using System.Windows;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// One fibre point of the section, held in both local (Lcs) and principal axes. It has no
    /// method to read from an element, unlike Lcs and Principal.
    /// </summary>
    public interface IXEP_EmdFibreData
    {
        /// <summary>
        /// Budiè by nastavováno zvenku
        /// </summary>
        int Flag { get; set; }

        IXEP_EmdLcsData Lcs { get; set; }

        IXEP_EmdPrincipalData Principal { get; set; }       

        /// <summary>
        /// Aktualizuje hodnoty s ohledem na parametr
        /// </summary>
        /// <param name="actPoint"></param>
        void CreateFrom(Point actPoint);

        /// <summary>
        /// Vytvoøí odpovidající element ze sobë
        /// </summary>
        /// <returns></returns>
        IXEP_EmdElement CreateEmdElement();
    }
}
