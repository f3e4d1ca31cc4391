/*
 * Holds the data of one tendon group read from an element: duct diameter, element and tendon
 * counts, material reference, duct material and tendon type. It also holds two nested records, one
 * for the prestress load case and one for stage removal. Only reading is supported, because
 * CheckElemStructure and CreateEmdElement throw NotSupportedException. The constructor creates
 * both nested records through the factory so they exist before CreateFromEmdElement fills the
 * scalar values from attributes and hands child elements to them.
 */
using System;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdFiles.Impl
{
    internal class XEP_EmdTendonGeomData : IXEP_EmdTendonGeomData
    {
        public XEP_EmdTendonGeomData()
        {
            D                       = 0;
            NumElemnsInTendon       = 0;
            NumTendonsInGroup       = 0;
            RefMaterial             = string.Empty;
            TendonType              = XEP_AlrilixModelData.EmdData.Interface.XEP_eTendonBarType.Posttensioned;
            PrestressLcData         = XEP_EmdFactory.CreateEmdPrestressLcData();
            StageRemovingData       = XEP_EmdFactory.CreateEmdStageRemovingData();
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
        /// D is filled from the DuctDiam attribute, and DuctMaterial, which the constructor leaves
        /// at 0, is set here.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            D                   = elem.GetAttribute("DuctDiam").GetDoubleValue();
            NumElemnsInTendon   = elem.GetAttribute("NumElemnsInTendon").GetIntValue();
            NumTendonsInGroup   = elem.GetAttribute("NumTendonsInGroup").GetIntValue();
            RefMaterial         = elem.GetAttribute("@Material").Value;
            DuctMaterial        = elem.GetAttribute("DuctMaterial").GetIntValue();

            XEP_AlrilixModelData.EmdData.Interface.XEP_eTendonBarType tendonType;
            // The boolean result of TryParse is ignored. When the text matches no enum name or
            // number, the out value is the enum's zero value, and that replaces the Posttensioned
            // value set in the constructor.
            System.Enum.TryParse<XEP_AlrilixModelData.EmdData.Interface.XEP_eTendonBarType>(elem.GetAttribute("TendonType").Value, out tendonType);
            TendonType          = tendonType;

            // Each nested record gets exactly one input: the child element when present, otherwise
            // an empty string through CreateFrom. StageRemoving below follows the same pattern.
            var prestressElem = XEP_BaseEmdFile.GetElement(elem, "PrestressLC");
            if (prestressElem != null)
            {
                PrestressLcData.CreateFromEmdElement(prestressElem);
            }
            else
            {
                PrestressLcData.CreateFrom(string.Empty);
            }

            var stageRemovingElem = XEP_BaseEmdFile.GetElement(elem, "StageRemoving");
            if (stageRemovingElem != null)
            {
                StageRemovingData.CreateFromEmdElement(stageRemovingElem);
            }
            else
            {
                StageRemovingData.CreateFrom(string.Empty);
            }
        }

        #endregion IXEP_EmdElemConvertor

        public double D { get; set; }
        public int NumElemnsInTendon { get; set; }
        public int NumTendonsInGroup { get; set; }
        public string RefMaterial { get; set; }
        public int DuctMaterial { get; set; }
        public XEP_AlrilixModelData.EmdData.Interface.XEP_eTendonBarType TendonType { get; set; }
        public IXEP_EmdPrestressLcData PrestressLcData { get; set; }
        public IXEP_EmdStageRemovingData StageRemovingData { get; set; }
    }
}
