/*
 * Element details entry carrying a Layer object and a separate LayerName string; nothing keeps
 * LayerName equal to the Layer's own Name.
 */
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using System;
using l = Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.ModelData.MemberDetails
{
    [Serializable]
    public class LayerDetails : ElementDetails
    {
        #region Private Variables
        #endregion

        #region Public Properties
        public l.Layer Layer { get; set; }
        public string LayerName { get; set; }
        #endregion
    }
}
