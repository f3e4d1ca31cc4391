/*
 * Extension method that copies an analysis node's position into a tuple of three doubles, ordered
 * X, Y, Z, as read from Position.
 */
namespace Ralnelix.Tek.Core.Converters
{
    using System;
    using Tekla.Structures.Analysis;

    public static class AnalysisNodeConverter
    {
        public static Tuple<double, double, double> GetXyzTuple(this AnalysisNode analysisNode)
        {
            var x = analysisNode.Position.X;
            var y = analysisNode.Position.Y;
            var z = analysisNode.Position.Z;

            return new Tuple<double, double, double>(x, y, z);
        }
    }
}
