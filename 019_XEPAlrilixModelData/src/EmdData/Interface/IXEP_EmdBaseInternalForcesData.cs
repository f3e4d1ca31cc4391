/*
 * Declares the six internal-force components as settable doubles, inherited by the combination and
 * sub-combination force interfaces.
 */
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    public interface IXEP_EmdBaseInternalForcesData : IXEP_EmdElemConvertor
    {
        double N { get; set; }

        double My { get; set; }

        double Mz { get; set; }

        double Mx { get; set; }

        double Vy { get; set; }

        double Vz { get; set; }           
    }
}
