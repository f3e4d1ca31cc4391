/*
 * Describes one shape input as a list of points with a referenced material id and a stage number,
 * starting as an empty list, an empty string and 0.
 */
using System.Collections.Generic;
using System.Windows;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;

namespace XEP_AlrilixModelData.EmdData.Inputs.Concrete
{
    class XEP_ShapeIO : IXEP_ShapeIO
    {
        public XEP_ShapeIO()
        {
            Shape = new List<Point>();
            RefMaterial = string.Empty;
            ConStageNo = 0;
        }

        #region IXEP_ShapeIO implementation

        public IList<Point> Shape { get; set; }
        public string RefMaterial { get; set; }
        public int ConStageNo { get; set; }

        #endregion
    }
}
