/*
 * Maps the six stirrup values to and from an element with one attribute per property. The writer,
 * the reader and the structure checker use the same six attribute keys, so a value added to one of
 * them needs adding to the other two. Five values are doubles, and Multiply is the only integer.
 */
using System.Globalization;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// One stirrup, written as a "Stirrup" element with the attributes DX, D, Multiply, DsL, DsR, Dss.
    /// </summary>
    class XEP_EmdStirrupData : IXEP_EmdStirrupData
    {
        public double DX { get; set; }
        public double D { get; set; }
        /// <summary>
        /// Multiply starts at 1, so a stirrup written without setting it carries 1 rather than 0.
        /// </summary>
        public int Multiply { get; set; } = 1;
        public double DsL { get; set; }
        public double DsR { get; set; }
        public double Dss { get; set; }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = XEP_EmdNames.c_keyStirrup;
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupDX, DX));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupD, D));
            // Multiply is turned into text with the invariant culture, so its attribute text does
            // not depend on the current culture. It is parsed back with GetIntValue.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupMultiply, Multiply.ToString(CultureInfo.InvariantCulture)));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupDsL, DsL));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupDsR, DsR));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdNames.c_keyStirrupDss, Dss));
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Every value is looked up by its key rather than by position, so the attribute order
            // in the element does not affect reading. A round trip gives back the same six values
            // that CreateEmdElement wrote.
            DX = elem.GetAttribute(XEP_EmdNames.c_keyStirrupDX).GetDoubleValue();
            D = elem.GetAttribute(XEP_EmdNames.c_keyStirrupD).GetDoubleValue();
            Multiply = elem.GetAttribute(XEP_EmdNames.c_keyStirrupMultiply).GetIntValue();
            DsL = elem.GetAttribute(XEP_EmdNames.c_keyStirrupDsL).GetDoubleValue();
            DsR = elem.GetAttribute(XEP_EmdNames.c_keyStirrupDsR).GetDoubleValue();
            Dss = elem.GetAttribute(XEP_EmdNames.c_keyStirrupDss).GetDoubleValue();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = XEP_EmdNames.c_keyStirrup;
            // All six keys are registered as essential, matching exactly the six attributes that
            // CreateEmdElement writes.
            checker.AddAttNameEssential(XEP_EmdNames.c_keyStirrupDX, XEP_EmdNames.c_keyStirrupD, XEP_EmdNames.c_keyStirrupMultiply,
                                        XEP_EmdNames.c_keyStirrupDsL, XEP_EmdNames.c_keyStirrupDsR, XEP_EmdNames.c_keyStirrupDss);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
