/*
 * A read-only X and Y pair that converts to and from a WPF Point and an EMD element.
 */
using XEP_AlrilixModelData.General.Interface;
using System.Windows;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    public interface IXEP_EmdPointData : IXEP_EmdElemConvertor
    {
        double X { get; }

        double Y { get; }

        void CreateFrom(Point actPoint);

        Point Create();        
    }
}
