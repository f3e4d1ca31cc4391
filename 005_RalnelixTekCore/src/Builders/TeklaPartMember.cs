/*
 * Holds a Tekla model part together with an analysis part.
 */
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;

namespace Ralnelix.Tek.Core.Builders
{
    public class TeklaPartMember
    {
        public Part Model { get; set; }
        public AnalysisPart Analysis { get; set; }
    }
}
