/*
 * Base for line loads that adds a distribution and a location to the common load data; a new
 * instance is a uniform load along the length.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class LineLoadBase : LoadBase
    {
        public LineLoadDistribution Distribution { get; set; }
        public LineLoadLocation Location { get; set; }

        public LineLoadBase()
        {
            Distribution = LineLoadDistribution.Uniform;
            Location = LineLoadLocation.Length;
        }
    }
}
