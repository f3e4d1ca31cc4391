using System.Collections.Generic;
using System.Windows;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Set of fibre points of a section. Like a single fibre, it is only written to an element,
    /// never read back.
    /// </summary>
    public interface IXEP_EmdFibresData
    {
        /// <summary>
        /// Aktualizuje hodnoty s ohledem na parametr
        /// </summary>
        /// <param name="fibres"></param>
        void CreateFrom(List<Point> fibres);


        /// <summary>
        /// Vytvoøí odpovidající element ze sobë
        /// </summary>
        /// <returns></returns>
        IXEP_EmdElement CreateEmdElement();
    }
}
