/*
 * Links a named result entry to a LoadCombination and stores four integer case fields from the
 * combination data region.
 */
namespace Ralnelix.Structural.ModelData
{
    public  class ResultCombinationData
      {
       

       public string Name { get; set; }
       public LoadCombination LoadCombination { get; set; }

       #region LoadCombinationData

       public int Case_InxLc { get; set; }

       public int Case_Type { get; set; }

       public int Case_Model { get; set; }

       public int Case_tUS{ get; set; }

       #endregion
      }
}
