/*
 * Holds the data every load shares: the owning LoadCase, the direction, the BaseLoadType and the
 * magnitudes at start and end. SetBaseData fills all of these in a single call and is virtual, so
 * derived loads can extend it.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadBase : ProjectObjectBase
    {
        public LoadCase LoadCase { get; set; }

        public PointLoadDirection Direction { get; set; }

        public BaseLoadType LoadType { get; set; }
        public double MagnitudeAtStart { get; set; }
        public double MagnitudeAtEnd { get; set; }

        /// <summary>
        /// The lc argument is stored as the same object reference, so any later change to that
        /// LoadCase is seen by every load that holds it.
        /// </summary>
        public virtual void SetBaseData(int id, string name, LoadCase lc, PointLoadDirection dir, BaseLoadType type, double magnitudeAtStart, double magnitudeAtEnd)
        {
            this.LoadCase = new LoadCase();
            this.Id = id;
            this.Name = name;
            this.LoadCase = lc;
            this.Direction = dir;
            this.LoadType = type;
            this.MagnitudeAtStart = magnitudeAtStart;
            this.MagnitudeAtEnd = magnitudeAtEnd;
        }

    }
}
