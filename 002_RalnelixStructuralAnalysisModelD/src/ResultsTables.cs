/*
 * Stores ResultsTable objects through a typed Add on the project collection base.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class ResultsTables : ProjectCollectionBase
    {
        public void Add(ResultsTable resultsTable)
        {
            base.Add(resultsTable);
        }
    }
}
