/*
 * Stores a section origin offset as two coordinates, Y and Z, and moves it between a WPF Point and
 * a Principal emd element. A Point's X becomes Y and its Y becomes Z, and Create maps them back
 * the same way. For example, the point (0.5, -1.2) gives Y = 0.5 and Z = -1.2, and Create returns
 * the same point.
 */
using System.Windows;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Třídy pro práci se záznamem offsetu počátku rezu
    /// od lokálního souřadného systému datova modelu (LCS)
    /// Jednotliví členové datové třídy zpřístupněni kvůli přehlednému vygenerování
    /// emd souboru.
    /// </summary>
    class XEP_EmdPrincipalData : IXEP_EmdPrincipalData, IXEP_EmdElemConvertor
    {
        public XEP_EmdPrincipalData()
        {           
            Y = 0; // stejně jako offset1 (Linestress)
            Z = 0; // stejně jako offset1 (Linestress)


        }
        #region IXEP_EmdPrincipalData interface implementation

        public double Y { get; set; }
        public double Z { get; set; }

        public void CreateFrom(Point actPoint)
        {
            Y = actPoint.X;
            Z = actPoint.Y;
        }

        #endregion

        #region IXEP_EmdElemConvertor interface implemetation

        public Point Create()
        {
            return new Point() { X = Y, Y = Z };
        }

        // vrací <Principal y="" z=""/>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement posElem = XEP_EmdFactory.CreateEmdElement();
            posElem.Name = "Principal";
            // The attribute names are lower-case y and z, the same names that CreateFromEmdElement
            // reads and CheckElemStructure requires. The values are written with
            // double.ToString(), which formats them using the current culture.
            posElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("y", Y.ToString()));
            posElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("z", Z.ToString()));

            return posElem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Y = elem.GetAttribute("y").GetDoubleValue();
            Z = elem.GetAttribute("z").GetDoubleValue();
        }


        /// <summary>
        /// Uses the exact-attribute checker labelled LCS, requires both y and z, then returns the
        /// checker so the caller can inspect its result.
        /// </summary>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker c = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eExactAttChecker);
            c.FileName = emdFileName;
            c.Name = "LCS";
            c.AddAttNameEssential("y", "z");
            c.CheckElem(elem);

            return c;
        }

        #endregion
    }
}
