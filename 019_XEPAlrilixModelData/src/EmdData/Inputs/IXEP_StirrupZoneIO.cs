/*
 * Declares the input for one stirrup zone: outline shapes, three lists of flags, bar diameter,
 * spacing, material reference and counts, with a validity test left to implementing classes.
 */
using System.Collections.Generic;
using System.Windows;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Input of one stirrup zone (see XEP_StirrupZoneIO).
    /// </summary>
    public interface IXEP_StirrupZoneIO
    {
        /// <summary>
        /// Each inner list is one shape's outline as WPF points.
        /// </summary>
        List<List<Point>> Shapes { get; set; }
        List<bool> DetailingInfo { get; set; }
        List<bool> IsActiveInfo { get; set; }
        List<bool> TorsionInfo { get; set; }
        int NumCut { get; set; }
        double StirrupDiameter { get; set; }
        double Spacing { get; set; }
        string RefMaterial { get; set; }
        double Mandrel { get; set; }
        bool IsUniformSpacing { get; set; }
        int Multiply { get; set; }

        bool IsValid();
    }
}
