/*
 * Builds varying curve-member models whose Segments list is never empty at build time, because
 * CreateModel adds one default segment when none were given. WithSegments replaces the list with a
 * copy of its arguments.
 */
using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public sealed class SenStructuralCurveMemberVaryingBuilder :
        BuilderBase<SenStructuralCurveMemberVarying, SenStructuralCurveMemberVaryingBuilder>
    {
        #region Overrides of BuilderBase<SenStructuralCurveMemberVarying,SenStructuralCurveMemberVaryingBuilder>

        protected override string NamePrefix => "AD";

        protected override SenStructuralCurveMemberVarying CreateModel()
        {
            // The default segment is added to the builder's own list, and that same list becomes
            // the model's Segments, so later builds reuse it and changes made through either side
            // are seen by both.
            if (this.segments.Any() == false)
                this.segments.Add(SenArbitraryDefinitionSegmentBuilder.Create());

            var model = new SenStructuralCurveMemberVarying
            {
                Id = this.Id,
                Name = this.Name,
                Segments = this.segments
            };

            return model;
        }

        #endregion

        private List<SenArbitraryDefinitionSegment> segments = new List<SenArbitraryDefinitionSegment>();

        public SenStructuralCurveMemberVaryingBuilder WithSegments(
            params SenArbitraryDefinitionSegment[] segments)
        {
            // The check for at least one segment runs before the array is copied with ToList, so
            // later changes to the caller's array do not reach the builder.
            Guard.HasAtLeastNElements(segments, 1, nameof(segments));

            this.segments = segments.ToList();
            return this;
        }
    }
}
