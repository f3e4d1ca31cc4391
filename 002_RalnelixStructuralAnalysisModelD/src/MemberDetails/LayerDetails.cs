/*
 * Pairs a Layer object with a separate LayerName string on top of ElementDetails; nothing here
 * keeps the name and the object in step.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.Analysis.ModelData.MemberDetails
{
    [Serializable]
    public class LayerDetails : ElementDetails
    {
        public Layer Layer { get; set; }
        public string LayerName { get; set; }
    }//class LayerDetails
}//namespace Ralnelix.Structural.Analysis.ModelData.MemberDetails
