/*
 * Stores SectionOnSlab objects through a typed Add on the project collection base.
 */
namespace Ralnelix.Structural.Analysis.ModelData
{
    public class SectionsOnSlab : ProjectCollectionBase
    {
        public void Add(SectionOnSlab sectionOnSlab)
        {
            base.Add(sectionOnSlab);
        }
    }
}
