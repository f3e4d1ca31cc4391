using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Checked section: Dx is its distance along the beam, and X, Y and Z are its global position.
    /// ID is a long, unlike the int ids of combinations and forces.
    /// </summary>
    public interface IXEP_EmdSectionData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Identifikátor
        /// </summary>
        long ID { get; set; }

        /// <summary>
        /// Vzdálenost pøíèného øezu od zaèátku nosníku
        /// </summary>
        double Dx { get; set; }

        /// <summary>
        /// Souøadnice X pøíèného øezu v globálním souøadném systému
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Souøadnice Y pøíèného øezu v globálním souøadném systému
        /// </summary>
        double Y { get; set; }

        /// <summary>
        /// Souøadnice Z pøíèného øezu v globálním souøadném systému
        /// </summary>
        double Z { get; set; }
    }
}
