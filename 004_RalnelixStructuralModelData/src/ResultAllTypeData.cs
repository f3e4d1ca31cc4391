/*
 * Named record of integer fields grouped under a load combination type header. It only stores
 * values and has no behavior.
 */
namespace Ralnelix.Structural.ModelData
{
    public class ResultAllTypeData
    {
        public string Name { get; set; }

        #region LoadCombinationTypeHeader

        public int All { get; set; }

        public int Type { get; set; }

        public int tUS { get; set; }

        public int FilterType1 { get; set; }

        public int FilterType2 { get; set; }

        public int Size { get; set; }

        #endregion
    }
}
