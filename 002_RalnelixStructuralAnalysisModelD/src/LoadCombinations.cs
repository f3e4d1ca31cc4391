/*
 * Collects load combinations, and Add passes each one straight to the base collection.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadCombinations : ProjectCollectionBase
    {
        public void Add(LoadCombination loadCombination)
        {
            base.Add(loadCombination);
        }

    }
}
