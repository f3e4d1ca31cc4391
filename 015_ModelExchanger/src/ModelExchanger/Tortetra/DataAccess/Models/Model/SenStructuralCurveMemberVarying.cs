/*
 * Describes a member built from a list of arbitrary-definition segments, linked to a parent beam
 * by its id and declared as depending on structural cross-sections.
 */
using System;
using System.Collections.Generic;
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;

#nullable enable

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [SenClass("88B256F1-527E-4CC8-B78F-87BE44CF2E04")]
    [DependsOn(typeof(SenStructuralCrossSection))]
    public sealed class SenStructuralCurveMemberVarying : SenBaseElement
    {
        /// <summary>
        /// The segments that this beam member needs to use.
        /// </summary>
        public IReadOnlyList<SenArbitraryDefinitionSegment> Segments { get; set; } = new List<SenArbitraryDefinitionSegment>();

        /// <summary>
        /// A non-nullable Guid, so every instance carries a value; one that is never assigned holds
        /// Guid.Empty.
        /// </summary>
        public Guid ParentBeamId { get; set; } = Guid.Empty;
    }
}
