/*
 * Area load over a free region: after the base defaults, the constructor sets Uniform
 * distribution, ZeroZ validity and Select mode. It also creates an empty HeadNodes list, so
 * callers can add nodes without a null check.
 */
using System.Collections;

namespace Ralnelix.Structural.ModelData
{
    public class AreaLoadFree: AreaLoadBase
    {
        public Enums.AreaLoadDistribution Distribution { get; set; }

        public Enums.LoadValidity Validity { get; set; }

        public Enums.PointLoadFreeSelect Select { get; set; } 

        public ArrayList HeadNodes { get; set; }

        public double From { get; set; }
        
        public double To { get; set; }

        public AreaLoadFree()
        {
            Select = Enums.PointLoadFreeSelect.Select;
            Validity = Enums.LoadValidity.ZeroZ;
            Distribution = Enums.AreaLoadDistribution.Uniform;
            HeadNodes = new ArrayList();
        }

        public double q1 { get; set; }

        public double q2 { get; set; }

        public double q3 { get; set; }
    }
}
