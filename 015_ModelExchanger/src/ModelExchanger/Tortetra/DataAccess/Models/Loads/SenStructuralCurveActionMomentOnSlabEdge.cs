/*
 * Moment along a slab edge. The edge base supplies the surface, opening, region and edge-index
 * fields, and this class adds a MomentDirection. AdmParentType returns the same generic type named
 * in Resembles. AdmTypes lists the three StructuralCurveMoment variants for edge, opening-edge and
 * subregion-edge references.
 */
using System;
using System.Collections.Generic;
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [DependsOn(typeof(SenStructuralSurfaceMember), typeof(SenStructuralSurfaceMemberOpening),
        typeof(SenStructuralSurfaceMemberRegion), typeof(SenStructuralLoadCase), typeof(SenStructuralCurveEdge))]
    [Resembles(typeof(StructuralCurveActionAbstract<MomentDirection, TorquePerLength>))]
    [SenClass("C8390D34-1C9A-4190-8EEC-1A1BC146D5DA")]
    public class SenStructuralCurveActionMomentOnSlabEdge : SenStructuralCurveActionOnSlabEdgeBase
    {
        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public MomentDirection Direction { get; set; }

        // ADM ParentType and Types
        public static Type AdmParentType => typeof(StructuralCurveActionAbstract<MomentDirection, TorquePerLength>);
        
        /// <summary>
        /// The expression body builds a new HashSet on every read, so a caller that adds to or
        /// removes from the result changes only its own copy.
        /// </summary>
        public static ISet<Type> AdmTypes => new HashSet<Type>
        {
            typeof(StructuralCurveMoment<CurveStructuralReferenceOnEdge>),
            typeof(StructuralCurveMoment<CurveStructuralReferenceOnOpeningEdge>),
            typeof(StructuralCurveMoment<CurveStructuralReferenceOnSubregionEdge>)
        };
    }
}
