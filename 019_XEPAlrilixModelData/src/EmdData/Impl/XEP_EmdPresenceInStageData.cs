using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Impl;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Concrete class that reads / writes emd xml element into internal data structure
    /// </summary>
    class XEP_EmdPresenceInStageData : IXEP_EmdPresenceInStageData
    {
        public XEP_EmdPresenceInStageData()
        {
            ConStageId = string.Empty;
        }

        #region IXEP_EmdPresenceInStageData implementation

        public string ConStageId { get; set; }

        /// <summary>
        /// Stores the ID with no check, so null or an empty string is kept as it is.
        /// </summary>
        public void CreateFrom(string conStageId)
        {
            ConStageId = conStageId;
        }

        public string Create()
        {
            return ConStageId;
        }

        /// <summary>
        /// Creates emd element from internal data structure
        /// </summary>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "PresenceInStage";
            // The attribute name with its leading "@" must match the one read in
            // CreateFromEmdElement and the one the checker requires.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("@ConStages", ConStageId));
            return elem;
        }

        /// <summary>
        /// Creates internal data structure from emd element
        /// </summary>
        /// <param name="elem">emd element to read</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Checks the element name before the attribute is read, so a wrongly named element is
            // handled there first.
            XEP_BaseEmdFile.CheckName(elem.Name, "PresenceInStage");
            ConStageId = elem.GetAttribute("@ConStages").Value;
        }

        /// <summary>
        /// Checks structure of internal emd element
        /// </summary>
        /// <param name="elem">emd element to be checked</param>
        /// <param name="emdFileName">emd element file name</param>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The exact-attribute checker is used, so @ConStages is the one attribute expected on
            // this element.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = "PresenceInStage";
            checker.AddAttNameEssential(@"@ConStages");
            checker.CheckElem(elem);
            return checker;
        }

        #endregion
    }
}
