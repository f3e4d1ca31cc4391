using System.Collections.Generic;
using System.Windows;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// One stirrup branch as a polyline of points, with its stage, detailing and torsion flags.
    /// </summary>
    public interface IXEP_EmdStirrupBranchData : IXEP_EmdElemConvertor
    {
        List<IXEP_EmdPointData> Points { get; }

        /// <summary>
        /// U modelù s konstrukèními stavy 1 pokud je aktivní v aktuálním nebo pøedchozím konstrukèním stavu 0 pokud nie je aktivní v aktuálním ani v pøedchozím konstrukèním stavu
        /// </summary>
        int IsActive { get; }

        /// <summary>
        /// Výztuž pøímo v prvku 0 – výztuž v kuse 1 – výztuž monolitický podélnì pøi prvku 2 – monolitická výztuž v kuse municí redukované prùmìry
        /// </summary>
        int IsDetailing { get; }

        /// <summary>
        /// Vícesmyková výztuž 0 – výztuž není jednosmyková 1 – výztuž je jednosmyková
        /// </summary>
        int IsTorsion { get; }

        /// <summary>
        /// Flags are bools here but ints on the properties. IsTorsion has no parameter in this
        /// method.
        /// </summary>
        void CreateFrom(List<Point> shape, bool isDetailing, bool isActive);

        List<Point> Create();
    }
}
