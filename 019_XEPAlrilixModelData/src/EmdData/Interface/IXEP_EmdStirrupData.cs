using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// One stirrup with its tributary length: DsL to DsR is the stretch of the member it stands
    /// for, Dss is their difference, and DX is its position. The zone builder keeps DsL ≤ DX ≤ DsR
    /// and sets Multiply to 1.
    /// </summary>
    public interface IXEP_EmdStirrupData : IXEP_EmdElemConvertor
    {        
        /// <summary>
        /// Pozice daného místa zadání jednosmykové výztuže v FEM prvku.
        /// </summary>
        double DX { get; set; }

        /// <summary>
        /// Prùmìr jednosmykové výztuže.
        /// </summary>
        double D { get; set; }

        /// <summary>
        /// Násobek výztuže, použité pro nízkovisikou výztuž..
        /// </summary>
        int Multiply { get; set; }

        /// <summary>
        /// Zaèáteèní pozice statické délky jednosmykové výztuže v FEM prvku.
        /// </summary>
        double DsL { get; set; }

        /// <summary>
        /// Koncová pozice statické délky jednosmykové výztuže v FEM prvku.
        /// </summary>
        double DsR { get; set; }

        /// <summary>
        /// Délka statická jednosmykové výztuže v FEM prvku.
        /// </summary>
        double Dss { get; set; }
    }
}
