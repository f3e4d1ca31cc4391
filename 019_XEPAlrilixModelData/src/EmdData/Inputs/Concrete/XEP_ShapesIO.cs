/*
 * Groups shape inputs in one list, which starts empty and can be replaced as a whole through the
 * setter.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;

namespace XEP_AlrilixModelData.EmdData.Inputs.Concrete
{
    class XEP_ShapesIO : IXEP_ShapesIO
    {
        public XEP_ShapesIO()
        {
            Shapes = new List<IXEP_ShapeIO>();
        }

        #region IXEP_ShapesIO implementation

        public IList<IXEP_ShapeIO> Shapes { get; set; }

        #endregion
    }
}
