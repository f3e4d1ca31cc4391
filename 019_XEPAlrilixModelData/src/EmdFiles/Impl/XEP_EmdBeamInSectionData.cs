/*
 * Holds one beam-in-section record, a beam identifier and a section number, read from an element.
 * Only reading is supported: CheckElemStructure and CreateEmdElement throw NotSupportedException,
 * so this object must not be passed to code that validates or saves.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdFiles.Impl
{
    internal class XEP_EmdBeamInSectionData : IXEP_EmdBeamInSectionData
    {
        public XEP_EmdBeamInSectionData()
        {
            BeamID = string.Empty;
            BeamSectionID = 0;
        }

        #region IXEP_EmdElemConvertor
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Takes &amp;Beam as raw text and BeamSectionID as an integer; before this call the values
        /// stay an empty string and 0.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            BeamID              = elem.GetAttribute("&Beam").Value;
            BeamSectionID       = elem.GetAttribute("BeamSectionID").GetIntValue();
        }

        #endregion IXEP_EmdElemConvertor

        public string BeamID { get; set; }
        public int BeamSectionID { get; set; }
    }
}
