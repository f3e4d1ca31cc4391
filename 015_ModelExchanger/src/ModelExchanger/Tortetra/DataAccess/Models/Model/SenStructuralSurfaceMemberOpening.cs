/*
 * Describes an opening in a surface member. It references that member and holds its own edge
 * curves plus an optional parent id.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using System;
using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using CSInfrastructure.Attributes;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [SenClass("EBA9B148-F564-4DB1-9E2D-F1937FFA4523")]
    [DependsOn(typeof(SenStructuralSurfaceMember), typeof(SenStructuralPointConnectionAsInternalNode))]
    public class SenStructuralSurfaceMemberOpening : SenBaseElement, IHasEdges
    {
        /// <summary>
        /// Nullable, so an opening can be held without a resolved surface member.
        /// </summary>
        [SenGeomReference]
        public SenStructuralSurfaceMember? Member2D { get; set; }

        /// <summary>
        /// Can contain other <seealso cref="Curve"/> segments than the Member2D.
        /// </summary>
        public IEnumerable<Curve> Edges { get; set; } = null!;
        public Guid? ParentId { get; set; }
    }
}
