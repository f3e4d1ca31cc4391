/*
 * A collection whose typed Add accepts only SurfaceSupport objects and forwards each one unchanged
 * to the base collection's Add method.
 */
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class SurfaceSupports : ProjectCollectionBase
    {
        //------------------------------------------------------------------------------
        public void Add(SurfaceSupport spt)
        {
            base.Add(spt);
        }
    }//class SurfaceSupports
}//namespace Ralnelix.Structural.Analysis.ModelData
