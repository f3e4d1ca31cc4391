/*
 * Temperature load on a curve member, kept apart from SenStructuralCurveActionBase. It derives
 * directly from SenBaseElement and does not implement ISenStructuralLoadElement. It references a
 * required curve member, an optional rib and a load case. It stores the variation kind, a
 * temperature difference, four side temperatures and the span along the member, and every one of
 * these values has low SenProperty priority. ForceAction is not stored but worked out from
 * MemberRib on each read.
 */
using System;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using CSInfrastructure.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [DependsOn(typeof(SenStructuralCurveMember), typeof(SenStructuralCurveMemberRib), typeof(SenStructuralLoadCase))]
    [SenClass("80A77F86-F6A0-11D4-94D7-000000000000")]
    public class SenStructuralCurveActionThermal : SenBaseElement, IHasSenCoordinateDefinition
    {
        [SenGeomReference] public SenStructuralCurveMember Member { get; set; }

        [SenGeomReferenceOptional] public SenStructuralCurveMemberRib MemberRib { get; set; }

        [SenReference]
        public SenStructuralLoadCase LoadCase { get; set; }

        /// <summary>
        /// When a rib is set, the load counts as axial; when no rib is set, it counts as
        /// flexural. The result depends on MemberRib.
        /// </summary>
        public CurveForceAction ForceAction => MemberRib == null ? CurveForceAction.Flexural : CurveForceAction.Axial;

        /// <summary>
        /// Variation and DeltaT reuse the identifiers of Distribution and Value1 in the curve
        /// actions.
        /// </summary>
        [SenProperty("49F80185-A4E5-11D4-A43A-000000000000")]
        public TemperatureVariation Variation { get; set; }

        [SenProperty("49F80183-A4E5-11D4-A43A-000000000000", SenPropertyPriority.Low)]
        public double DeltaT { get; set; }

        [SenProperty("49F8018B-A4E5-11D4-A43A-000000000000", SenPropertyPriority.Low)]
        public double TempL { get; set; }

        [SenProperty("49F80189-A4E5-11D4-A43A-000000000000", SenPropertyPriority.Low)]
        public double TempR { get; set; }

        [SenProperty("49F8018A-A4E5-11D4-A43A-000000000000", SenPropertyPriority.Low)]
        public double TempT { get; set; }

        [SenProperty("49F8018C-A4E5-11D4-A43A-000000000000", SenPropertyPriority.Low)]
        public double TempB { get; set; }

        /// <summary>
        /// These coordinate fields share identifiers with SenStructuralCurveActionBase but add
        /// SenPropertyPriority.Low.
        /// </summary>
        [SenProperty("EDA4B5AB-8A80-11d4-A414-000000000000", SenPropertyPriority.Low)]
        public CoordinateDefinition CoordinateDefinition { get; set; }

        [SenProperty("EDA4B5AA-8A80-11d4-A414-000000000000", SenPropertyPriority.Low)]
        public Origin Origin { get; set; }

        [SenProperty("EDA4B5AE-8A80-11d4-A414-000000000000", SenPropertyPriority.Low)]
        public double StartPoint { get; set; }

        [SenProperty("F68C16F0-8E6D-11d4-A419-000000000000", SenPropertyPriority.Low)]
        public double EndPoint { get; set; }

        /// <summary>
        /// ParentId is nullable, carries no attribute and starts as null.
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
