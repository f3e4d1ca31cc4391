/*
 * A project object that bundles an Allocation and SMax and SMin values with the bar layer and
 * shear layer arrays defined in ModelingInfo. Both arrays stay null until assigned, and nothing
 * here checks them against SMax or SMin.
 */
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class PracticalReinforcement : ProjectObjectBase
    {
        public Allocation Allocation { get; set; }
        public double SMax { get; set; }
        public double SMin { get; set; }

        /// <summary>
        /// Longitudinal reinforcement
        /// </summary>
        public ReinfBarLayer[] ReinfBarLayers { get; set; }

        /// <summary>
        /// Shear reinforcement
        /// </summary>
        public ShearLayer[] ShearLayers { get; set; }
    }//class PracticalReinforcement
}//namespace Ralnelix.Structural.Analysis.ModelData
