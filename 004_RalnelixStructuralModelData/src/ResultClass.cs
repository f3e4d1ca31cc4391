/*
 * Groups a named result with its combination entries, an all-type header object and integer load
 * combination header fields. Neither Combinations nor AllType is created here, so both start null.
 */
using System.Collections.Generic;

namespace Ralnelix.Structural.ModelData
{
    public  class ResultClass
      {


       public string Name { get; set; }
       public List<ResultCombinationData> Combinations { get; set; }
       public ResultAllTypeData AllType { get; set; }

       #region LoadCombinationHeader

        public int Type { get; set; }

        public int Phase { get; set; }

        public int Results { get; set; }

        public int TypeUC_US { get; set; }

        public int TypeRC { get; set; }

        public int ID_BandLC { get; set; }

        public int InxGener { get; set; }

        public int ID_MainLC { get; set; }

      #endregion
      }
}
