/*
 * Plain data record derived from ProjectObjectBase, adding a UniqueId string kept apart from the
 * inherited integer Id, plus description, stirrup name, layer count, diameter, area and BeamType;
 * nothing derives one value from another.
 */
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    public class LongReinfTemplate : Ralnelix.Structural.ModelData.ProjectObjectBase
    {
        #region Public Properties
        public string UniqueId { get; set; }
        public string Description { get; set; }
        public string StirrupName { get; set; }
        public int NoOfLayers { get; set; }
        public double Diameter { get; set; }
        public double Area { get; set; }
        public BeamType BeamType { get; set; }
        #endregion Public Properties
    }
}
