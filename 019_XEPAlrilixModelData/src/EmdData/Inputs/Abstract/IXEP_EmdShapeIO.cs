using System.Collections.Generic;
using System.Windows;

namespace XEP_AlrilixModelData.EmdData.Inputs.Abstract
{
    /// <summary>
    /// Tvar pøíèného øezu
    /// </summary>
    public interface IXEP_ShapeIO
    {
        /// <summary>
        /// Pole vrcholù polygonu
        /// </summary>
        IList<Point> Shape { get; set; }

        /// <summary>
        /// Materiál
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// 0 – konec zadávání (pokud není žádná matice je ekvivalentní matici nulové plochy) i > 0 – podøízena pøíslušná konstrukèní fáze FEM modelu
        /// </summary>
        int ConStageNo { get; set; }
    }

    /// <summary>
    /// Tvary pøíèných øezù
    /// </summary>
    public interface IXEP_ShapesIO
    {
        /// <summary>
        /// Tvary pøíèných øezù
        /// </summary>
        IList<IXEP_ShapeIO> Shapes { get; set; }
    }
}
