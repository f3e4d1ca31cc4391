/*
 * Collects line loads, and Add passes any LoadBase-derived object straight to the base collection.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class LineLoads : ProjectCollectionBase
    {
        public void Add(LoadBase lineLoad)
        {
            base.Add(lineLoad);
        }
    }
}
