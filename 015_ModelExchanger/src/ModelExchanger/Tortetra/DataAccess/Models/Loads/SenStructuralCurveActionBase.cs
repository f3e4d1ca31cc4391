/*
 * Abstract base for the curve actions. It holds the load case, load type and distribution, the
 * values Value1 and Value2, the coordinate system and location, and the span along the curve. That
 * span is given by coordinate definition, origin, start point and end point, plus two
 * eccentricities. The beam, rib and slab-edge actions derive from it, and each adds its own
 * reference and Direction. Type and CoordinateSystem carry the same SenProperty identifiers as in
 * SenStructuralActionBase.
 */
using System;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    public abstract class SenStructuralCurveActionBase : SenBaseElement, IHasSenCoordinateDefinition, ISenStructuralLoadElement
    {
        [SenReference]
        public SenStructuralLoadCase LoadCase { get; set; }

        [SenProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
        public ActionLoadType Type { get; set; }

        [SenProperty("49F80185-A4E5-11d4-A43A-000000000000")]
        public CurveDistribution Distribution { get; set; }

        /// <summary>
        /// Value1 and Value2 share identifiers with Value1 and Value2 in
        /// SenStructuralCurveActionFree, apart from letter case, even though that class does not
        /// derive from this one.
        /// </summary>
        [SenProperty("49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value1 { get; set; }

        [SenProperty("49F80184-A4E5-11d4-A43A-000000000000")]
        public double Value2 { get; set; }

        [SenProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
        public CoordinateSystem CoordinateSystem { get; set; }

        [SenProperty("F68C16F1-8E6D-11d4-A419-000000000000")]
        public Location Location { get; set; }

        [SenProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
        public CoordinateDefinition CoordinateDefinition { get; set; }

        [SenProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
        public Origin Origin { get; set; }

        [SenProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
        public double StartPoint { get; set; }

        [SenProperty("F68C16F0-8E6D-11d4-A419-000000000000")]
        public double EndPoint { get; set; }

        [SenProperty("F68C16E3-8E6D-11d4-A419-000000000000")]
        public double EccentricityEy { get; set; }

        [SenProperty("F68C16E4-8E6D-11d4-A419-000000000000")]
        public double EccentricityEz { get; set; }

        /// <summary>
        /// ParentId is nullable, carries no attribute and starts as null.
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
