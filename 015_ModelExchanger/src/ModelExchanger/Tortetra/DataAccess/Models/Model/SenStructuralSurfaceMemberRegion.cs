/*
 * Sub-region of a surface member that holds a material, thickness, alignment and eccentricity. It
 * references its parent SenStructuralSurfaceMember through Member2D and lists its boundary as
 * Curve objects in Edges.
 */
using System;
using System.Collections.Generic;
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [DependsOn(
        typeof(SenStructuralSurfaceMember),
        typeof(SenStructuralPointConnectionAsInternalNode))]
    [SenClass("574D0077-2B60-47EB-AF81-F06E54C7BB1A")]
    public class SenStructuralSurfaceMemberRegion : SenBaseElement, IHasEdges
    {
        [SenGeomReference] 
        public SenStructuralSurfaceMember Member2D { get; set; }
        /// <summary>
        /// Edges has no attribute and starts null, so code that walks it must handle null until it
        /// is set.
        /// </summary>
        public IEnumerable<Curve> Edges { get; set; }
        [SenReference("77705284-EEB9-11D4-B450-00104BC3B531")]
        public SenStructuralMaterial Material { get; set; }
        [SenProperty("82644AB6-D9DD-4636-B771-C6ED05FA9171")]
        public double Thickness { get; set; }
        [SenProperty("54DE517C-F821-4fda-9D7C-4E552CA89126")]
        public Member2DAlignment Alignment { get; set; }
        [SenProperty("92FAA4D4-FE27-49ea-9D21-91A7EC47E12E")]
        public double EccentricityEz { get; set; }
        /// <summary>
        /// ParentId is nullable, carries no attribute and starts as null.
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
