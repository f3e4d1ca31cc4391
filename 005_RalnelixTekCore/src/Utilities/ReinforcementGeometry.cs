using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Ralnelix.Tek.Core.Utilities
{
    /// <summary>
    /// One rebar shape repeated along a direction: the shape's points, the direction (Normal,
    /// any length), the number of bars and the distance between them.
    /// </summary>
    public class ReinforcementGeometry
    {
        public ReinforcementGeometry(Point normal, List<Point> points, int rebarNumber, double rebarSpacing)
        {
            Normal = normal;
            Points = points;
            RebarNumber = rebarNumber;
            RebarSpacing = rebarSpacing;
        }

        public Point Normal { get; }

        public List<Point> Points { get; }

        public int RebarNumber { get; }

        public double RebarSpacing { get; }
    }
}
