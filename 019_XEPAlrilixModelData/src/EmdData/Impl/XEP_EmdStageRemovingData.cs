using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Concrete class that reads / writes emd xml element into internal data structure
    /// </summary>
    class XEP_EmdStageRemovingData : IXEP_EmdStageRemovingData
    {
        public XEP_EmdStageRemovingData()
        {
            ConStageId = string.Empty;
        }

        #region IXEP_EmdStageRemovingData implementation

        /// <summary>
        /// The private setter means only CreateFrom and CreateFromEmdElement can change the stage
        /// ID.
        /// </summary>
        public string ConStageId { get; private set; }

        public void CreateFrom(string conStageId)
        {
            ConStageId = conStageId;
        }

        public string Create()
        {
            return ConStageId;
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "StageRemoving";
            // Element name and attribute name must match the ones in CreateFromEmdElement and
            // CheckElemStructure so that writing and reading round-trip.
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
            XEP_BaseEmdFile.CheckName(elem.Name, "StageRemoving");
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
            checker.Name = "StageRemoving";
            checker.AddAttNameEssential(@"@ConStages");
            checker.CheckElem(elem);
            return checker;
        }

        #endregion
    }
}
