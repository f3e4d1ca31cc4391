/*
 * Stores Storey objects through a typed Add on the project collection base.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class Storeys : ProjectCollectionBase
    {
        public void Add(Storey storey)
        {
            base.Add(storey);
        }
    }
}
