/*
 * Gives callers one place to create the implementations behind the element, attribute, checker and
 * data interfaces, so internal classes such as XEP_EmdElement reach outside code only through
 * their interfaces. Most methods return a new instance in its default state. CreateElemChecker
 * picks the checker class from the enum, and the double overload of CreateEmdAttribute writes its
 * value in round-trip form with the invariant culture, so 0.1 is written as "0.1" and never as
 * "0,1".
 */
using System.Globalization;
using XEP_AlrilixModelData.EmdData.Impl;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;
using XEP_AlrilixModelData.EmdData.Inputs.Concrete;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers;
using XEP_AlrilixModelData.EmdElemCheckers.Impl;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.EmdFiles.Impl;
using XEP_AlrilixModelData.General.Impl;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.SectionCheck.Concrete;
using XEP_AlrilixModelData.SectionCheck.Interface;

namespace XEP_AlrilixModelData.Infrastructure
{
    /// <summary>
    /// Creates the classes of this part behind their interfaces.
    /// </summary>
    public static class XEP_EmdFactory
    {
        /// <summary>
        /// Each call gives a new element with an empty name and no children or attributes.
        /// </summary>
        public static IXEP_EmdElement CreateEmdElement() => new XEP_EmdElement();
        /// <summary>
        /// An unnamed attribute with an empty value.
        /// </summary>
        public static IXEP_EmdAttribute CreateEmdAttribute() => new XEP_EmdAttribute();
        /// <summary>
        /// The value is stored as given; XEP_EmdAttribute.Save quotes it when needed.
        /// </summary>
        public static IXEP_EmdAttribute CreateEmdAttribute(string name, string value) => new XEP_EmdAttribute(name, value);

        /// <summary>
        /// A number attribute, written so that GetDoubleValue reads back the same double.
        /// </summary>
        public static IXEP_EmdAttribute CreateEmdAttribute(string name, double value) => new XEP_EmdAttribute(name, value.ToString("R", CultureInfo.InvariantCulture));

        /// <summary>
        /// Only eExactAttChecker gives the exact checker, which also faults any attribute not
        /// listed; every other value gives the base checker, which accepts an essential name either
        /// as an attribute or as a child element.
        /// </summary>
        public static IXEP_ElemChecker CreateElemChecker(XEP_eElemCheckerType checkerType)
        {
            return checkerType == XEP_eElemCheckerType.eExactAttChecker ? new XEP_ExactAttElemChecker() : new XEP_BaseElemChecker();
        }

        /// <summary>
        /// Each of these returns a new instance, so callers never share one object.
        /// </summary>
        public static IXEP_EmdTendonData CreateEmdTendonData() => new XEP_EmdTendonData();
        public static IXEP_EmdStirrupData CreateEmdStirrupData() => new XEP_EmdStirrupData();
        public static IXEP_EmdPresenceInStageData CreateEmdPresenceInStageData() => new XEP_EmdPresenceInStageData();
        public static IXEP_EmdSectionCheckUlsData CreateULSData() => new XEP_EmdSectionCheckUlsData();
        public static IXEP_EmdSectionCheckSlsData CreateSLSData() => new XEP_EmdSectionCheckSlsData();
        public static IXEP_StirrupsIO CreateStirrupsIO() => new XEP_StirrupsIO();
        public static IXEP_PresenceInStageIO CreatePresenceInStageIO() => new XEP_PresenceInStageIO();
        public static IXEP_LongitudinalItemIO CreateLongitudinalItemIO() => new XEP_LongitudinalItemIO();
        public static IXEP_LongitudinalIO CreateLongitudinalIO() => new XEP_LongitudinalIO();
        public static IXEP_EmdPrincipalData CreateIEmdPrincipalData() => new XEP_EmdPrincipalData();
        public static IXEP_EmdTendonStressData CreateEmdTendonStressData() => new XEP_EmdTendonStressData();
        public static IXEP_EmdTendonLossesData CreateEmdTendonLossesData() => new XEP_EmdTendonLossesData();
        public static IXEP_EmdTendonGeomData CreateEmdTendonGeomData() => new XEP_EmdTendonGeomData();
        public static IXEP_EmdStageRemovingData CreateEmdStageRemovingData() => new XEP_EmdStageRemovingData();
        public static IXEP_EmdSectionCheckData CreateEmdSectionCheckData() => new XEP_EmdSectionCheckData();
        public static IXEP_EmdSLSInternalForcesData CreateEmdSLSInternalForcesData(int id) => new XEP_EmdSLSInternalForcesData(id);
        public static IXEP_EmdPrestressLcData CreateEmdPrestressLcData() => new XEP_EmdPrestressLcData();
        public static IXEP_EmdNameValueData CreateEmdNameValueData() => new XEP_EmdNameValueData();
        public static IXEP_EmdLongitudinalItemData CreateEmdLongitudinalItemData() => new XEP_EmdLongitudinalItemData();
        public static IXEP_EmdLcsData CreateEmdLcsData() => new XEP_EmdLcsData();
        public static IXEP_EmdFibreData CreateEmdFibreData() => new XEP_EmdFibreData();
        public static IXEP_EmdConStagesData CreateEmdConStagesData() => new XEP_EmdConStagesData();
        public static IXEP_EmdBeamInSectionData CreateEmdBeamInSectionData() => new XEP_EmdBeamInSectionData();
        public static IXEP_EmdAddData CreateEmdAddData() => new XEP_EmdAddData();
    }
}
