/*
 * Holds the input for one stirrup zone: a list of point branches, three lists of flags, and count,
 * diameter, spacing, material and mandrel settings. IsValid decides whether these are enough to
 * build a zone. Defaults are NumCut 2, Mandrel 4 and Multiply 1, with spacing and diameter 0. A
 * freshly made zone is therefore not valid until Spacing and StirrupDiameter are set.
 */
using System.Collections.Generic;
using System.Windows;
using XEP_AlrilixModelData.EmdData.Impl;
using XEP_AlrilixModelData.EmdData.Inputs.Concrete;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.EmdFiles;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using System.Linq;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Concrete class that implements the IXEP_StirrupZoneIO interface
    /// </summary>
    internal class XEP_StirrupZoneIO : IXEP_StirrupZoneIO
    {
        #region Constructors

        public XEP_StirrupZoneIO()
        {
            Shapes = new List<List<Point>>();
            DetailingInfo = new List<bool>();
            TorsionInfo = new List<bool>();
            IsActiveInfo = new List<bool>();

            NumCut = 2;
            StirrupDiameter = 0;
            Spacing = 0;
            RefMaterial = string.Empty;
            Mandrel = 4;
            IsUniformSpacing = false;
            Multiply = 1;
        }
        #endregion Constructors

        #region Properties
        public List<List<Point>> Shapes { get; set; }

        public List<bool> DetailingInfo { get; set; }

        public List<bool> IsActiveInfo { get; set; }

        public List<bool> TorsionInfo { get; set; }

        public int NumCut { get; set; }

        public double StirrupDiameter { get; set; }

        public double Spacing { get; set; }


        /// <summary>
        /// Referenced reinforcement material ID
        /// </summary>
        public string RefMaterial { get; set; }

        /// <summary>
        /// Multiple of diameter - minimum reinforcement diameter coefficient for stirrups
        /// </summary>
        public double Mandrel { get; set; } 

        public bool IsUniformSpacing { get; set; }

        public int Multiply { get; set; }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Check if ther is enough information to create valid stirrup zone
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Returns false at the first failing rule: at least one cut, positive spacing and
            // diameter, a non-null Shapes list, a non-negative Mandrel, and every branch non-null
            // with at least three points. An empty Shapes list passes, since All is true for no
            // elements. The three flag lists, RefMaterial and Multiply are not looked at. Example:
            // NumCut 2, Spacing 0.2, StirrupDiameter 0.01 and one branch of two points returns
            // false.
            if (NumCut < 1)
                return false;

            if (Spacing <= 0)
                return false;

            if (Shapes == null)
                return false;

            if (Mandrel < 0)
                return false;

            if (StirrupDiameter <= 0)
                return false;

            return Shapes.All(branch => branch != null && branch.Count >= 3);
        }
        #endregion Public methods
    }
}
