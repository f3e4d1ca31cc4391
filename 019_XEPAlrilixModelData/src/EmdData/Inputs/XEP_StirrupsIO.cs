/*
 * Holds stirrup input values: a referenced material id, a diameter, a number of cuts and an angle,
 * with no behaviour of its own.
 */
using System.Windows;
using XEP_AlrilixModelData.EmdData.Impl;
using XEP_AlrilixModelData.EmdData.Inputs.Concrete;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.EmdFiles;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Concrete class that implements the IXEP_StirrupsIO interface
    /// </summary>
    public class XEP_StirrupsIO : IXEP_StirrupsIO
    {
        #region Properties

        /// <summary>
        /// No constructor assigns it, so it stays null until set, while the numeric properties
        /// start at 0.
        /// </summary>
        public string RefMaterial { get; set; }

        public double Diameter { get; set; }

        public int NumOfCuts { get; set; }

        public double Angle { get; set; }

        #endregion Properties
    }
}
