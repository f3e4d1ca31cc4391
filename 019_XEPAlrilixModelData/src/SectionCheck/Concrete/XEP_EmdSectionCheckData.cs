/*
 * Groups the ULS and SLS check switches under one Checks element for saving and loading. Writing
 * builds a Checks element holding the ULS element followed by the SLS element. Reading passes this
 * same Checks element to both parts, and each part finds its own child by name. The constructor
 * creates both parts through the factory, so they exist before either conversion runs.
 */
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.SectionCheck.Interface;
using System.Xml.Serialization;
using XEP_AlrilixModelData.EmdElemCheckers;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Concrete
{
    internal class XEP_EmdSectionCheckData : IXEP_EmdSectionCheckData
    {
        private const string c_elemName = "Checks";

        public XEP_EmdSectionCheckData()
        {
            Uls = XEP_EmdFactory.CreateULSData();
            Sls = XEP_EmdFactory.CreateSLSData();
        }

        public IXEP_EmdSectionCheckUlsData Uls { get; set; }
        public IXEP_EmdSectionCheckSlsData Sls { get; set; }

        #region IXEP_EmdElemConvertor

        public IXEP_EmdElement CreateEmdElement()
        {
            var elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = c_elemName;

            elem.Elements.Add(Uls.CreateEmdElement());
            elem.Elements.Add(Sls.CreateEmdElement());
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Uls.CreateFromEmdElement(elem);
            Sls.CreateFromEmdElement(elem);
        }

        /// <summary>
        /// ULS and SLS are registered as essential names on the Checks element. The checker is
        /// returned unexamined, leaving the caller to decide what a failed check means.
        /// </summary>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = c_elemName;
            checker.AddAttNameEssential("ULS");
            checker.AddAttNameEssential("SLS");
            checker.CheckElem(elem);
            return checker;
        }

        #endregion
    }
}
