/*
 * Force along a slab edge and the ActionDirection counterpart of
 * SenStructuralCurveActionMomentOnSlabEdge. The edge base supplies the surface, opening, region
 * and edge-index fields. AdmParentType returns the same StructuralCurveActionAbstract type, with
 * ActionDirection and ForcePerLength, that Resembles names.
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
    [Resembles(typeof(StructuralCurveActionAbstract<ActionDirection, ForcePerLength>))]
    [SenClass("BC16B3C8-F464-11D4-94D3-000000000000")]
    public class SenStructuralCurveActionOnSlabEdge : SenStructuralCurveActionOnSlabEdgeBase
    {
        [SenProperty("49F8017D-A4E5-11d4-A43A-000000000000")]
        public ActionDirection Direction { get; set; }


        // ADM ParentType and Types
        public static Type AdmParentType =>
            typeof(StructuralCurveActionAbstract<ActionDirection, ForcePerLength>);

        /// <summary>
        /// Each read returns a fresh set of the three StructuralCurveAction types for edge,
        /// opening-edge and subregion-edge references, so changes made to a returned set are not
        /// kept.
        /// </summary>
        public static ISet<Type> AdmTypes => new HashSet<Type>
        {
            typeof(StructuralCurveAction<CurveStructuralReferenceOnEdge>),
            typeof(StructuralCurveAction<CurveStructuralReferenceOnOpeningEdge>),
            typeof(StructuralCurveAction<CurveStructuralReferenceOnSubregionEdge>)
        };
    }
}
