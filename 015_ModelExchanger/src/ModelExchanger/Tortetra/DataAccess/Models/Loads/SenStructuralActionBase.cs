/*
 * Two abstract bases hold the fields shared by non-curve structural actions: a load-case reference
 * and three enum values, each value tagged with a SenProperty identifier. The second base adds a
 * validity range and a Validity choice, and SenStructuralActionFreeBase derives from it.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    public abstract class SenStructuralActionBase : SenBaseElement, ISenStructuralLoadElement
    {
        /// <summary>
        /// LoadCase is marked SenReference and holds another element, unlike the SenProperty value
        /// fields below it.
        /// </summary>
        [SenReference]
        public SenStructuralLoadCase LoadCase { get; set; }

        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }

        [SenProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
        public ActionLoadType Type { get; set; }

        [SenProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
        public CoordinateSystem CoordinateSystem { get; set; }
    }

    public abstract class SenStructuralActionBaseNoCurve : SenStructuralActionBase
    {
        [SenProperty("E1554D75-61DC-4cfd-96AB-3C84E7BE8B6A")]
        public double ValidityFrom { get; set; }

        [SenProperty("65F1B835-6639-403d-9D19-4CC7A519C8C1")]
        public double ValidityTo { get; set; }


        /// <summary>
        /// Each new instance starts with Validity set to ExtendedAlongCurve, while ValidityFrom and
        /// ValidityTo start at 0.
        /// </summary>
        [SenProperty("0FB44074-7F6B-41A0-9CE3-EB7779861490")]
        public Validity Validity { get; set; } = Validity.ExtendedAlongCurve;
    }
}
