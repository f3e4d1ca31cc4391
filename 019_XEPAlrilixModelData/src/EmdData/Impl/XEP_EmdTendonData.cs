/*
 * Holds one tendon reference point, given by X and Y plus a link to a tendon, and fills it from an
 * emd element. Building or checking an element throws NotSupportedException.
 */
using System;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdTendonData : IXEP_EmdTendonData, IXEP_EmdElemConvertor
    {
        public XEP_EmdTendonData()
        {
            // Before any read, both IDs start at -1 and TendonLink is empty.
            SectionID = -1;
            TendonLink = string.Empty;
            TendonSectionID = -1;
            X=0;
            Y=0;
        }

        #region IXEP_EmdElemConvertor interface

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// SectionID is not read here, so it keeps -1 unless a caller sets it. TendonLink takes the
        /// raw string Value of the &amp;Tendon attribute with no conversion.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            X = elem.GetAttribute("X").GetDoubleValue();
            Y = elem.GetAttribute("Y").GetDoubleValue();
            TendonLink = elem.GetAttribute("&Tendon").Value;
            TendonSectionID = elem.GetAttribute("TendonSectionID").GetIntValue();
        }
        #endregion

        #region XEP_EmdTendonData public members

        public int SectionID { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public string TendonLink { get; set; }
        public int TendonSectionID { get; set; }

        #endregion
    }
}
