/*
 * Links a Member2d to the SubSoil beneath it. Type can only be Individual, which is also its
 * default when unset.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class SurfaceSupport : ProjectObjectBase
    {
        public Member2d Member { get; set; }
        public SubSoil SubSoil { get; set; }
        public SurfaceSupportType Type { get; set; }
    }//class SurfaceSupport
}//namespace Ralnelix.Structural.Analysis.ModelData
