/*
 * Stores one integer switch, IsActive, for a single named check and converts it to and from an
 * element that carries the name given at construction. Writing stores IsActive as a text attribute
 * and reading parses it back, so a value of 1 is written as "1" and read back as 1.
 */
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.SectionCheck.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdElemCheckers;

namespace XEP_AlrilixModelData.SectionCheck.Concrete
{
    internal class XEP_OneCheckElementData : IXEP_OneCheckElementData
    {
        private readonly string m_elemName;

        public XEP_OneCheckElementData(string elemName)
        {
            IsActive = 0;
            m_elemName = elemName;
        }

        /// <summary>
        /// Gives the bare switch value, for example "0" for a new object.
        /// </summary>
        public override string ToString()
        {
            return IsActive.ToString();
        }

        #region IXEP_EmdConvertor
        public IXEP_EmdElement CreateEmdElement()
        {
            var elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = m_elemName;
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("IsActive", IsActive.ToString()));
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            IsActive = elem.GetAttribute("IsActive").GetIntValue();
        }

        /// <summary>
        /// Unlike the ULS and SLS checkers, this one registers no essential names before CheckElem
        /// runs.
        /// </summary>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = "IsActive";
            checker.CheckElem(elem);
            return checker;
        }
        #endregion

        public int IsActive { get; set; }
    }
}
