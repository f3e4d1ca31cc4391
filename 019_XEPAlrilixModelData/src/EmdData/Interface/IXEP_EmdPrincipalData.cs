using System.Windows;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Same members as IXEP_EmdLcsData but for the principal axes of the section. Y and Z are
    /// read-only here.
    /// </summary>
    public interface IXEP_EmdPrincipalData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Aktualizuje hodnoty tohoto objektu s ohledem na parametry
        /// </summary>
        /// <param name="actPoint"></param>
        void CreateFrom(Point actPoint);

        /// <summary>
        /// vytvoøí nový objekt a ten navrátí. Jedinou podmínkou je, nemìní data v tomto objektu
        /// </summary>
        /// <returns></returns>
        Point Create();
        
        double Y { get; }
        
        double Z { get; }
    }
}
