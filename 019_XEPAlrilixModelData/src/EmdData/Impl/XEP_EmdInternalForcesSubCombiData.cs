/*
 * Holds one named set of six double values (N, My, Mz, Mx, Vy, Vz) plus an optional CombiKey. The
 * set round-trips through an element. CheckElemStructure verifies that the six value attributes
 * are present, CreateFromEmdElement reads them back, and CreateEmdElement writes them out under
 * the object's Name. IsValid is false after construction and becomes true only when
 * CreateFromEmdElement runs to its end.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdInternalForcesSubCombiData : IXEP_EmdInternalForcesSubCombiData, IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    {
        //******************************************************************************
        //* c-tor                                                                      *
        //******************************************************************************
        public XEP_EmdInternalForcesSubCombiData(string name)
        {
            this.Name = name;
            this.N = 0.0;
            this.My = 0.0;
            this.Mz = 0.0;
            this.Mx = 0.0;
            this.Vy = 0.0;
            this.Vz = 0.0;
            this.IsValid = false;
        }

        public string Name { get; set; }

        public double N { get; set; }

        public double My { get; set; }

        public double Mz { get; set; }

        public double Mx { get; set; }

        public double Vy { get; set; }

        public double Vz { get; set; }

        public string CombiKey { get; set; }

        public bool IsValid { get; set; }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The checker is created before the null test, but a null element returns null instead
            // of a checker, so callers must handle both outcomes.
            IXEP_ElemChecker elemChecker = XEP_EmdFactory.CreateElemChecker(XEP_AlrilixModelData.EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);
            if (elem == null) { return null; }

            elemChecker.FileName = emdFileName;
            elemChecker.Name = this.Name;
            // Only the six values are essential; CombiKey is optional and is not checked.
            elemChecker.AddAttNameEssential("N", "My", "Mz", "Mx",
                "Vy", "Vz");
            elemChecker.CheckElem(elem);

            return elemChecker;
        }


        public IXEP_EmdElement CreateEmdElement()
        {
            //
            IXEP_EmdElement emdElement = XEP_EmdFactory.CreateEmdElement();
            // The element name comes from Name, so the output uses whatever name the object was
            // constructed or loaded with.
            emdElement.Name = this.Name;

            //N
            emdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("N", this.N.ToString()));

            //My
            emdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("My", this.My.ToString()));

            //Mz
            emdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mz", this.Mz.ToString()));

            //Mx
            emdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mx", this.Mx.ToString()));

            //Vy
            emdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vy", this.Vy.ToString()));

            //Vz
            emdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vz", this.Vz.ToString()));



            //CombiKey
            if (this.CombiKey?.Length > 0)
            {
                // With ?., a null CombiKey gives a null length, which does not compare greater
                // than 0, so both null and empty keys skip this attribute.
                emdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("CombiKey", this.CombiKey));
            }

            return emdElement;
        }


        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Resetting first leaves the object marked invalid if the element is null or reading
            // an attribute fails.
            this.IsValid = false;
            //
            if (elem == null)
            {
                return;
            }
            //
            this.Name = elem.Name;
            //
            this.N = elem.GetAttribute("N").GetDoubleValue();

            this.My = elem.GetAttribute("My").GetDoubleValue();

            this.Mz = elem.GetAttribute("Mz").GetDoubleValue();

            this.Mx = elem.GetAttribute("Mx").GetDoubleValue();

            this.Vy = elem.GetAttribute("Vy").GetDoubleValue();

            this.Vz = elem.GetAttribute("Vz").GetDoubleValue();
            //
            this.CombiKey = elem.GetAttribute("CombiKey")?.Value;
            //
            this.IsValid = true;
        }
    }
}
