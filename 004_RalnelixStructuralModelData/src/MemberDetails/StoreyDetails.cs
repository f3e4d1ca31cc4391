/*
 * Element details entry pairing a Storey object with LevelName and FemStoreyName strings, which
 * are set independently and not read from the Storey.
 */
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using System;

namespace Ralnelix.Structural.ModelData.MemberDetails
{
    [Serializable]
    public class StoreyDetails : ElementDetails
    {
        #region Private Variables
        #endregion

        #region Public Properties
        public Storey Storey { get; set; }
        public string LevelName { get; set; }
        public string FemStoreyName { get; set; }
        #endregion
    }
}
