/*
 * Stores ForceOnSurface objects in the shared project collection base through a typed Add.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class ForcesOnSurface : ProjectCollectionBase
    {
        public void Add(ForceOnSurface forceOnSurface)
        {
            base.Add(forceOnSurface);
        }
    }
}
