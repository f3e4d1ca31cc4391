/*
 * Common data of every load: load case, direction, type and magnitudes at start and end.
 * SetBaseData fills all of these, including the inherited Id and Name, in one call.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class LoadBase : ProjectObjectBase
    {
        public LoadCase LoadCase { get; set; }
        public PointLoadDirection Direction { get; set; }
        public BaseLoadType LoadType { get; set; }
        public double MagnitudeAtStart { get; set; }
        public double MagnitudeAtEnd { get; set; }

        /// <summary>
        /// Virtual, so derived loads can extend it. LoadCase ends up as lc, so passing null leaves
        /// the load without a case.
        /// </summary>
        public virtual void SetBaseData(int id, string name, LoadCase lc, PointLoadDirection dir, BaseLoadType type, double magnitudeAtStart, double magnitudeAtEnd)
        {
            LoadCase = new LoadCase();
            Id = id;
            Name = name;
            LoadCase = lc;
            Direction = dir;
            LoadType = type;
            MagnitudeAtStart = magnitudeAtStart;
            MagnitudeAtEnd = magnitudeAtEnd;
        }
    }
}
