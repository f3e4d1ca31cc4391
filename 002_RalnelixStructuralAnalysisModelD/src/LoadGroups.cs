/*
 * Collects load groups, and Add passes each one straight to the base collection.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LoadGroups : ProjectCollectionBase
    {
        public void Add(LoadGroup loadGroup)
        {
            base.Add(loadGroup);
        }
    }
}
