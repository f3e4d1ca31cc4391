using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes
{
    /// <summary>
    /// class to describe a parameterized design bridge segment
    /// </summary>
    public sealed class SenArbitraryDefinitionSegment
    {
        /// <summary>
        /// gets or sets the begin cross-section of this bridge segment
        /// </summary>
        public SenStructuralCrossSection CrossSectionBegin { get; set; }

        /// <summary>
        /// gets or sets the end cross-section of this bridge segment
        /// </summary>
        public SenStructuralCrossSection CrossSectionEnd { get; set; }

        /// <summary>
        /// defines the <see cref="CurveAlignment"/> of the bridge segment 
        /// </summary>
        public CurveAlignment Alignment { get; set; }

        /// <summary>
        /// defines the span of the bridge segment
        /// </summary>
        public double Span { get; set; }
    }
}
