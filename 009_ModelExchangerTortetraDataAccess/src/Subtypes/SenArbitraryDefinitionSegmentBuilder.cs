using CSInfrastructure.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes
{
    /// <summary>
    /// Builds a sample segment of a varying member: one span between two sample cross-sections.
    /// </summary>
    public sealed class SenArbitraryDefinitionSegmentBuilder : BuilderBase<SenArbitraryDefinitionSegment, SenArbitraryDefinitionSegmentBuilder>
    {
        protected override string NamePrefix { get; } = "SEG";

        protected override SenArbitraryDefinitionSegment CreateModel()
        {
            return new SenArbitraryDefinitionSegment
            {
                CrossSectionBegin = SenStructuralCrossSectionBuilder.Create(),
                CrossSectionEnd = SenStructuralCrossSectionBuilder.Create(),
                Span = 1
            };
        }
    }
}
