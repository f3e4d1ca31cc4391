/*
 * Plain holder for three vector components and an IsValid flag; nothing here computes them.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    public class LoadAngleExport
    {
        public double DirectionVectorX { get; set; }

        public double DirectionVectorY { get; set; }

        public double DirectionVectorZ { get; set; }

        public bool IsValid { get; set; }
    }
}
