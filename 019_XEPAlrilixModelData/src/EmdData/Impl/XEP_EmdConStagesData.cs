/*
 * Maps one construction-stage element named ConStages to and from flat properties: an id, name,
 * description, material-modification group, time and two flags. CreateFromEmdElement first clears
 * all state and then copies six attributes by name. CheckElemStructure validates the same six
 * attribute names with a base checker and hands that checker back, and CreateEmdElement writes the
 * six values out again. Booleans are written as 1 or 0, so a stage with IsLast true and
 * IsPrestressing false produces LastPhase 1 and Prestressing 0.
 */
using System.ComponentModel;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.EmdData.Interface;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Concrete class that reads / writes emd xml element into internal data structure
    /// </summary>
    class XEP_EmdConStagesData : IXEP_EmdConStagesData
    {
        /// <summary>
        /// Resets every property to an empty string, zero or false; CreateFromEmdElement calls it
        /// first so no value from an earlier read survives.
        /// </summary>
        public void Clear()
        {
            // About
            Id = "";
            Name = "";
            Description = "";

            // General
            MatModifGroup = "";
            Time = 0;
            IsLast = false;
            IsPrestressing = false;
        }

        #region IXEP_EmdConStagesData implementation

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public string MatModifGroup { get; set; }
        public double Time { get; set; }
        public bool IsLast { get; set; }
        public bool IsPrestressing { get; set; }

        /// <summary>
        /// Creates internal data structure from emd element
        /// </summary>
        /// <param name="elem">emd element to read</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();

            // This method does not call CheckElemStructure, so a caller that wants attribute
            // validation runs it separately on the same element.
            Id = elem.GetAttribute("ID").Value;
            Name = elem.GetAttribute("Name").Value;
            Description = elem.GetAttribute("Description").Value;

            Time = 0;

            IsLast = elem.GetAttribute("LastPhase").GetBoolValue();
            IsPrestressing = elem.GetAttribute("Prestressing").GetBoolValue();
            MatModifGroup = elem.GetAttribute("MatModifGroup").Value;
        }

        /// <summary>
        /// Checks structure of internal emd element
        /// </summary>
        /// <param name="elem">emd element to be checked</param>
        /// <param name="emdFileName">emd element file name</param>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = "ConStages";
            // The six essential names match the six attributes read by CreateFromEmdElement and
            // written by CreateEmdElement, so the checker, reader and writer agree.
            checker.AddAttNameEssential("ID",
                                        "Name",
                                        "Description",
                                        "LastPhase",
                                        "Prestressing",
                                        "MatModifGroup");
            checker.CheckElem(elem);
            return checker;
        }

        /// <summary>
        /// Creates emd element from internal data structure
        /// </summary>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "ConStages";

            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ID", Id));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Name", Name));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Description", Description));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("LastPhase", BoolToStringEMD(IsLast)));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Prestressing", BoolToStringEMD(IsPrestressing)));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("MatModifGroup", MatModifGroup));

            return elem;
        }

        /// <summary>
        /// Encodes a flag as the text 1 for true and 0 for false, the form used for LastPhase and
        /// Prestressing.
        /// </summary>
        private string BoolToStringEMD(bool b)
        {
            return b ? "1" : "0";
        }

        #endregion
    }
}
