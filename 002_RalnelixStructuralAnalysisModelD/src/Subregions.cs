/*
 * Stores Subregion objects through a typed Add on the project collection base.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Subregions : ProjectCollectionBase
    {
        public void Add(Subregion subregion)
        {
            base.Add(subregion);
        }
    }
}
