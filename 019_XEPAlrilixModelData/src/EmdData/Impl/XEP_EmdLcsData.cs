/*
 * Converts a WPF Point into a pair of section coordinates and back. It writes or reads that pair
 * as an element whose two attributes hold Y and Z. CheckElemStructure builds an exact-attribute
 * checker for the same element name with both attributes marked essential.
 */
using System.Windows;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// A point in the section's local coordinates, written as an "LCS" element with y and z, in
    /// the way of XEP_EmdPrincipalData.
    /// </summary>
    class XEP_EmdLcsData : IXEP_EmdLcsData
    {
        public double Y { get; private set; }
        public double Z { get; private set; }

        public void CreateFrom(Point actPoint)
        {
            // The point's X becomes Y and its Y becomes Z. For example, Point(0.2, 0.5) gives Y
            // 0.2 and Z 0.5, and Create turns that back into Point(0.2, 0.5).
            Y = actPoint.X;
            Z = actPoint.Y;
        }

        public Point Create()
        {
            return new Point(Y, Z);
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = XEP_EmdNames.c_keyLcs;
            // Y is written before Z, but reading looks each one up by its key, so attribute order
            // does not matter on the way back.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keysmallY, Y));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keysmallZ, Z));
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Y = elem.GetAttribute(XEP_EmdNames.c_keysmallY).GetDoubleValue();
            Z = elem.GetAttribute(XEP_EmdNames.c_keysmallZ).GetDoubleValue();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The checker is named after the element and carries the file name. It is returned
            // after CheckElem so the caller can inspect its result.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = XEP_EmdNames.c_keyLcs;
            checker.AddAttNameEssential(XEP_EmdNames.c_keysmallY, XEP_EmdNames.c_keysmallZ);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
