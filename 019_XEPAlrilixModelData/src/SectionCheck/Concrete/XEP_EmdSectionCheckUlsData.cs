/*
 * Holds the four ultimate-limit-state check switches, each a one-value child record named after
 * its element. Writing yields a ULS element containing CheckCapacityResponse,
 * CheckCapacityDiagram, CheckShearAndTorsion and CheckDetailingProvision in that order. Reading
 * takes the parent Checks element, finds ULS under it and fills each child from the element of the
 * same name. Without ULS nothing changes, so a new object keeps 0 in every switch.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.SectionCheck.Interface;

namespace XEP_AlrilixModelData.SectionCheck.Concrete
{
    internal class XEP_EmdSectionCheckUlsData : IXEP_EmdSectionCheckUlsData
    {
        public XEP_EmdSectionCheckUlsData()
        {
            // The names given here serve both as written element names and as lookup keys when
            // reading, so both sides stay in step only while these strings match.
            CheckCapacityResponse = new XEP_OneCheckElementData("CheckCapacityResponse");
            CheckCapacityDiagram = new XEP_OneCheckElementData("CheckCapacityDiagram");
            CheckShearAndTorsion = new XEP_OneCheckElementData("CheckShearAndTorsion");
            CheckDetailingProvision = new XEP_OneCheckElementData("CheckDetailingProvision");
        }
        public IXEP_OneCheckElementData CheckCapacityResponse { get; set; }
        public IXEP_OneCheckElementData CheckCapacityDiagram { get; set; }
        public IXEP_OneCheckElementData CheckShearAndTorsion { get; set; }
        public IXEP_OneCheckElementData CheckDetailingProvision { get; set; }

        #region IXEP_EmdElemConvertor

        public IXEP_EmdElement CreateEmdElement()
        {
            var elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "ULS";

            elem.Elements.Add(CheckCapacityResponse.CreateEmdElement());
            elem.Elements.Add(CheckCapacityDiagram.CreateEmdElement());
            elem.Elements.Add(CheckShearAndTorsion.CreateEmdElement());
            elem.Elements.Add(CheckDetailingProvision.CreateEmdElement());

            return elem;
        }

        /// <summary>
        /// As in the SLS reader, the argument is the parent element, and each child lookup is
        /// handed to its record without a null test.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            var ulsElem = XEP_BaseEmdFile.GetElement(elem, "ULS");
            if (ulsElem != null)
            {
                CheckCapacityResponse.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(ulsElem, "CheckCapacityResponse"));
                CheckCapacityDiagram.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(ulsElem, "CheckCapacityDiagram"));
                CheckShearAndTorsion.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(ulsElem, "CheckShearAndTorsion"));
                CheckDetailingProvision.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(ulsElem, "CheckDetailingProvision"));
            }
        }

        /// <summary>
        /// The checker carries the name SectionChecks. Its essential names are the four child names
        /// that CreateEmdElement writes, so a ULS element saved by this class meets them.
        /// </summary>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = "SectionChecks";
            checker.AddAttNameEssential("CheckCapacityResponse", "CheckCapacityDiagram", "CheckShearAndTorsion", "CheckDetailingProvision");
            checker.CheckElem(elem);
            return checker;
        }

        #endregion
    }
}
