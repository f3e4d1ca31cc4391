using System.Windows;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Point in local section coordinates, exposed as Y and Z. Both are read-only here and change
    /// only through CreateFrom or by reading an element.
    /// </summary>
    public interface IXEP_EmdLcsData : IXEP_EmdElemConvertor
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
