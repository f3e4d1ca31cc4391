/*
 * Plain data holders describing a set of results. ResultClass names the set with integer codes and
 * points to its combinations and to one ResultAllTypeData. Each ResultCombinationData links a
 * LoadCombination with its case codes. These classes contain no logic; callers set every value.
 */
using System;
using System.Collections.Generic;


namespace Ralnelix.Structural.Analysis.ModelData
{
    public class ResultClass
    {
        public string Name { get; set; }
        /// <summary>
        /// This list is not created here, so it stays null until a caller assigns it.
        /// </summary>
        public List<ResultCombinationData> Combinations { get; set; }
        public ResultAllTypeData AllType { get; set; }
        public int Type { get; set; }
        public int Phase { get; set; }
        public int Results { get; set; }
        public int TypeUC_US { get; set; }
        public int TypeRC { get; set; }
        public int ID_BandLC { get; set; }
        public int InxGener { get; set; }
        public int ID_MainLC { get; set; }
    }
    public class ResultCombinationData
    {
        public string Name { get; set; }
        public LoadCombination LoadCombination { get; set; }
        public int Case_InxLc { get; set; }
        public int Case_Type { get; set; }
        public int Case_Model { get; set; }
        public int Case_tUS { get; set; }
    }
    public class ResultAllTypeData
    {
        public string Name { get; set; }
        public int All { get; set; }
        public int Type { get; set; }
        public int tUS { get; set; }
        public int FilterType1 { get; set; }
        public int FilterType2 { get; set; }
        public int Size { get; set; }
    }
}
