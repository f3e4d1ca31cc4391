/*
 * Turns a single name into an AddData element holding exactly one unnamed attribute, reads it
 * back, and checks that structure.
 */
using XEP_AlrilixModelData.EmdElemCheckers;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.SectionCheck.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Concrete
{
    /// <summary>
    /// The name of the additional data, written as "(:AddData name )". Like the check data, it is
    /// read from the parent element.
    /// </summary>
    internal class XEP_EmdAddData : IXEP_EmdAddData
    {
        private const string c_elemName = "AddData";

        public string AddDataName { get; set; } = string.Empty;

        public IXEP_EmdElement CreateEmdElement()
        {
            var elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = c_elemName;
            // The name is stored as the one unnamed attribute, so an empty name is written as a
            // quoted empty string.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(XEP_EmdFileConstants.c_noNameAttribut, AddDataName));
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // elem is the parent, not AddData itself: a null parent throws, while a missing
            // AddData child leaves the name empty.
            var addDataElem = XEP_BaseEmdFile.GetElement(elem, c_elemName);
            AddDataName = addDataElem?.GetAttribute(XEP_EmdFileConstants.c_noNameAttribut)?.Value ?? string.Empty;
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // With the exact checker, the unnamed attribute must be present and any other
            // attribute is a fault; a null elem throws ArgumentNullException.
            var checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = c_elemName;
            checker.AddAttNameEssential(XEP_EmdFileConstants.c_noNameAttribut);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
