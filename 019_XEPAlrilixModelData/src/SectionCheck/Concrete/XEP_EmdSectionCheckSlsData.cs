/*
 * Holds the three serviceability check switches: stress limitation, crack width and deflection.
 * Each is a one-value child record named after its element. CreateEmdElement writes an SLS element
 * with the three children in that order. CreateFromEmdElement expects the parent Checks element,
 * finds SLS under it and fills each child from the element of the same name. Without SLS nothing
 * is read, and the switches keep their earlier values, 0 for a new object.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.SectionCheck.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Concrete
{
    internal class XEP_EmdSectionCheckSlsData : IXEP_EmdSectionCheckSlsData
    {
        public XEP_EmdSectionCheckSlsData()
        {
            // These names become both the written element names and the keys used when reading, so
            // they must match the lookups in CreateFromEmdElement.
            CheckStressLimitation = new XEP_OneCheckElementData("CheckStressLimitation");
            CheckCrackWidth = new XEP_OneCheckElementData("CheckCrackWidth");
            CheckDeflection = new XEP_OneCheckElementData("CheckDeflection");
        }
        public IXEP_OneCheckElementData CheckStressLimitation { get; set; }
        public IXEP_OneCheckElementData CheckCrackWidth { get; set; }
        public IXEP_OneCheckElementData CheckDeflection { get; set; }
        #region IXEP_EmdElemConvertor
        public IXEP_EmdElement CreateEmdElement()
        {
            var elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "SLS";

            elem.Elements.Add(CheckStressLimitation.CreateEmdElement());
            elem.Elements.Add(CheckCrackWidth.CreateEmdElement());
            elem.Elements.Add(CheckDeflection.CreateEmdElement());


            return elem;
        }
        /// <summary>
        /// The argument is the parent of SLS, matching what XEP_EmdSectionCheckData passes. Each
        /// child lookup result goes straight into its record with no null test.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {

            var slsElem = XEP_BaseEmdFile.GetElement(elem, "SLS");
            if (slsElem != null)
            {
                CheckStressLimitation.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(slsElem, "CheckStressLimitation"));
                CheckCrackWidth.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(slsElem, "CheckCrackWidth"));
                CheckDeflection.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(slsElem, "CheckDeflection"));
            }
        }


        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = "SLS";
            // The essential names are the three names the writer produces, so a file saved
            // by this class passes this check.
            checker.AddAttNameEssential("CheckStressLimitation", "CheckCrackWidth", "CheckDeflection");
            checker.CheckElem(elem);
            return checker;
        }
        #endregion
    }
}
