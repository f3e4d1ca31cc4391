/*
 * Plain data record derived from ProjectObjectBase with a UniqueId string separate from the
 * inherited Id, a description, stirrup and cut counts and a diameter.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    public class ReinforcementTemplate : Ralnelix.Structural.ModelData.ProjectObjectBase
    {
        #region Public Properties
        public string UniqueId { get; set; }
        public string Description { get; set; }
        public int NoOfStirrups { get; set; }
        public double Diameter { get; set; }
        public int NoOfCuts { get; set; }
        #endregion Public Properties
    }
}
