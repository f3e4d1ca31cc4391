/*
 * Holds the prestress loss values of one tendon for one LcID and fills them from an emd element.
 * Writing and structure checking throw NotSupportedException.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdTendonLossesData : IXEP_EmdTendonLossesData, IXEP_EmdElemConvertor
    {
        public XEP_EmdTendonLossesData()
        {
            // IDs start at -1, losses at 0.0 and IsValid at false. TendonName is not set here, so
            // it is null.
            SectionID = -1;
            LcID = -1;
            Frictional_loss = 0.0;
            Anchorage_loss = 0.0;
            Short_term_relax = 0.0;
            SAT = 0.0;
            Relaxation_passed = 0.0;
            Relax_to_be_passed = 0.0;
            IsValid = false;
        }

        #region IXEP_EmdTendonLossesData

        public int SectionID { get; set; }
        public int LcID { get; set; }
        public string TendonName { get; set; }
        public double Frictional_loss { get; set; }
        public double Anchorage_loss { get; set; }
        public double Short_term_relax { get; set; }
        public double SAT { get; set; }
        public double Relaxation_passed { get; set; }
        public double Relax_to_be_passed { get; set; }
        public bool IsValid { get; set; }

        #endregion

        #region Implementation XEP_EmdElemConvertor

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Unlike the material classes, this method runs no reset first. SectionID and TendonName
        /// therefore keep whatever they held before, and only the values below are overwritten.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Attribute names differ from the property names: FrictionalLoss fills
            // Frictional_loss, AnchorageSetLoss fills Anchorage_loss and ShortTermRelax fills
            // Short_term_relax. The two relaxation values follow the same pattern.
            Frictional_loss = elem.GetAttribute("FrictionalLoss").GetDoubleValue();
            Anchorage_loss = elem.GetAttribute("AnchorageSetLoss").GetDoubleValue();
            Short_term_relax = elem.GetAttribute("ShortTermRelax").GetDoubleValue();
            SAT = elem.GetAttribute("SAT").GetDoubleValue();
            Relaxation_passed = elem.GetAttribute("RelaxationPassed").GetDoubleValue();
            Relax_to_be_passed = elem.GetAttribute("RelaxationToBePassed").GetDoubleValue();
            IsValid = elem.GetAttribute("IsValid").GetBoolValue();
            // The element's ID attribute goes to LcID, not to SectionID.
            LcID = elem.GetAttribute("ID").GetIntValue();

        }


        #endregion
    }
}
