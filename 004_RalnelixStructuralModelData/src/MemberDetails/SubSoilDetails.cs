/*
 * Serializable wrapper around one SubSoil, with no Id; SubsoilDetailsCollection compares entries
 * by this subSoil through IsEqualTo.
 */
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;
using System;

namespace Ralnelix.Structural.ModelData.MemberDetails
{
    [Serializable]
    public class SubSoilDetails
    {
        #region Private Variables
        #endregion

        #region Public Properties
        public SubSoil subSoil { get; set; }
        #endregion
    }
}
