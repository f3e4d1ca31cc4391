/*
 * Named layer derived from ProjectObjectBase, adding a free-text comment and two boolean flags;
 * members point to it through their Layer property.
 */
using System;

namespace Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    [Serializable]
    public class Layer : Ralnelix.Structural.ModelData.ProjectObjectBase
    {
        #region Private Variables
        #endregion

        #region Public Properties
        public string Comment { get; set; }

        public bool StructuralModelOnly { get; set; }
        public bool CurrentUsedActivity { get; set; }
        #endregion
    }
}
