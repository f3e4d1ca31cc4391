/*
 * Holds a named load combination: its CombType, a reference to a LoadCases collection and an
 * untyped ArrayList of entries. CombinationData is a separate record that pairs a load case's name
 * and id with a coefficient.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadCombination : ProjectObjectBase
    {
        private LoadCombinationType combType;
        private LoadCases loadCases;
        private System.Collections.ArrayList loadCaseCombinations;

        public LoadCombinationType CombType
        {
            get { return combType; }
            set { combType = value; }
        }
        public LoadCases LoadCases
        {
            get { return loadCases; }
            set { loadCases = value; }
        }
        public System.Collections.ArrayList LoadCaseCombinations
        {
            get { return loadCaseCombinations; }
            set { loadCaseCombinations = value; }
        }
        /// <summary>
        /// Sets only the name and id; the combination type, the cases and the entries must be set
        /// separately.
        /// </summary>
        public void SetCombination(int id, string name)
        {
            Name = name;
            Id = id;
        }
        public LoadCombination()
        {
            // The list is created here so a new combination starts with an empty list rather than
            // null. LoadCases gets no such setup and stays null until it is assigned.
            this.loadCaseCombinations = new System.Collections.ArrayList();
        }
    }
    
    /// <summary>
    /// One entry in a combination: a load case named and numbered, together with its coefficient.
    /// </summary>
    public class CombinationData
    {
        private string loadCaseName;
        private double coefficient;
        private int loadCaseId;
        public string LoadCaseName { get { return loadCaseName; } set { loadCaseName = value; } }
        public double Coefficient { get { return coefficient; } set { coefficient = value; } }
        public int LoadCaseId
        {
            get
            { return this.loadCaseId; }
            set
            { this.loadCaseId = value; }
        }
    }

}
