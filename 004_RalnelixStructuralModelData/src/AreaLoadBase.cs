/*
 * Base for area loads whose constructor gives each new instance Location Length and System LCS;
 * derived constructors run it first and then add their own defaults.
 */
namespace Ralnelix.Structural.ModelData
{
    public class AreaLoadBase : LoadBase
    {
        public AreaLoadBase()
        {
            Location = Enums.LineLoadLocation.Length;
            System = Ralnelix.Structural.ModelData.Enums.PointLoadSystem.LCS;
        }

        public Enums.LineLoadLocation Location { get; set; }

        /// <summary>
        /// Coordinate Sytem
        /// </summary>
        public Ralnelix.Structural.ModelData.Enums.PointLoadSystem System { get; set; }
    }
}
