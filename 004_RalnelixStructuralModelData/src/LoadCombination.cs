using System.Collections;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Combination of load cases. LoadCases starts null, while LoadCaseCombinations is always
    /// allocated.
    /// </summary>
    public class LoadCombination : ProjectObjectBase
    {
        public LoadCombinationType CombType { get; set; }// Type of the load combination.
        public ProjectCollectionBase<LoadCase> LoadCases { get; set; }// Collection of load cases within load combination.
        /// <summary>
        /// An untyped ArrayList, so element types are not checked when items are added.
        /// </summary>
        public ArrayList LoadCaseCombinations { get; set; }// Collection of load cases and its combination factor.

        /// <summary>
        /// Sets only the Id and Name. CombType and the collections are left as they are.
        /// </summary>
        public void SetCombination(int id,string name)
        {
            Name = name;
            Id = id;
        }

        public LoadCombination()
        {
            LoadCaseCombinations = new ArrayList();
        }
    }
}
