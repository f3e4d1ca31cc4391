/*
 * Holds an ordered list of per-stage presence entries, each wrapping one construction-stage id. It
 * converts that list between three forms: a plain list of ids, an IO object, and a
 * PresenceInStages element with one child per entry. CreateFrom and CreateFromEmdElement both
 * clear the list before refilling it, so each call replaces the content rather than appending.
 * List order is kept in every direction, so ids A and B give children A then B and an IO list A,
 * B.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdData.Inputs.Concrete;
using XEP_AlrilixModelData.EmdElemCheckers.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Concrete class that reads / writes emd xml element into internal data structure
    /// </summary>
    class XEP_EmdPresenceInStagesData : IXEP_EmdPresenceInStagesData
    {
        public XEP_EmdPresenceInStagesData()
        {
            ConStageData = new List<IXEP_EmdPresenceInStageData>();
        }

        #region IXEP_EmdPresenceInStagesData implementation

        /// <summary>
        /// Get-only and created once in the constructor, so the same list instance is reused and
        /// mutated by every fill method.
        /// </summary>
        public List<IXEP_EmdPresenceInStageData> ConStageData { get; }

        public void CreateFrom(List<string> conStageIds)
        {
            ConStageData.Clear();
            foreach (var id in conStageIds)
            {
                IXEP_EmdPresenceInStageData data = XEP_EmdFactory.CreateEmdPresenceInStageData();
                data.CreateFrom(id);
                ConStageData.Add(data);
            }
        }

        public IXEP_PresenceInStageIO Create()
        {
            IXEP_PresenceInStageIO io = XEP_EmdFactory.CreatePresenceInStageIO();
            foreach (var stageData in ConStageData)
            {
                // Each entry contributes its id through Create, giving one string per entry in the
                // IO's ConStageIds.
                io.ConStageIds.Add(stageData.Create());
            }
            return io;
        }

        /// <summary>
        /// Creates emd element from internal data structure
        /// </summary>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "PresenceInStages";
            foreach (var data in ConStageData)
            {
                elem.Elements.Add(data.CreateEmdElement());
            }
            return elem;
        }

        /// <summary>
        /// Creates internal data structure from emd element
        /// </summary>
        /// <param name="elem">emd element to read</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            ConStageData.Clear();

            foreach (var data in elem.Elements)
            {
                IXEP_EmdPresenceInStageData conStageData = XEP_EmdFactory.CreateEmdPresenceInStageData();
                // Every child is checked as a PresenceInStage element with the file name
                // CrossSection.emd, whatever file the caller is reading, before it is parsed.
                conStageData.CheckElemStructure(data, "CrossSection.emd");
                conStageData.CreateFromEmdElement(data);

                ConStageData.Add(conStageData);
            }
        }

        /// <summary>
        /// Checks structure of internal emd element
        /// </summary>
        /// <param name="elem">emd element to be checked</param>
        /// <param name="emdFileName">emd element file name</param>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // Only the element itself is checked here, with no essential attributes; its children
            // are checked one by one while CreateFromEmdElement reads them.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = "PresenceInStages";
            checker.CheckElem(elem);
            return checker;
        }

        #endregion
    }
}
