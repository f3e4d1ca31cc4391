/*
 * Holds one bar input: position X and Y, value D, area, two integer flags and a material id, with
 * ToString giving a one-line summary.
 */
using XEP_AlrilixModelData.EmdData.Inputs.Concrete;

namespace XEP_AlrilixModelData.EmdData.Inputs
{
    /// <summary>
    /// Concrete class that implements the IXEP_BarIO interface
    /// </summary>
    class XEP_BarIO : IXEP_BarIO
    {
        #region Constructor

        public XEP_BarIO()
        {
            X = 0;
            Y = 0;
            D = 0;
            Area = 0;
            IsDetailing = 0;
            // IsActive defaults to 1, while every other number defaults to 0.
            IsActive = 1;
            RefMaterial = string.Empty;
        }

        /// <summary>
        /// IsDetailing and IsActive are left out. A new bar prints as X: 0|Y: 0|D: 0|Area:
        /// 0|RefMaterial: followed by nothing.
        /// </summary>
        public override string ToString()
        {
            return "X: " + X.ToString() + "|Y: " + Y.ToString() + "|D: " + D.ToString() + "|Area: " + Area.ToString() + "|RefMaterial: " + RefMaterial;
        }
        #endregion Constructor

        #region Properties

        public double X { get; set; }

        public double Y { get; set; }

        public double D { get; set; }

        public double Area { get; set; }

        public int IsDetailing { get; set; }

        public int IsActive { get; set; }

        public string RefMaterial { get; set; }

        #endregion Properties
    }
}
