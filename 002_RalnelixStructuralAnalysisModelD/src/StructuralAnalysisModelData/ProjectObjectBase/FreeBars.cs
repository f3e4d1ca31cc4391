using System;

namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    /// <summary>
    /// Enum for the Type of Free Bar
    /// </summary>
    public enum FreeBarType
    {
        /// <summary>
        /// Longitudinal is 0, the default.
        /// </summary>
        Longitudinal,
        Stirrup
    }

    /// <summary>
    /// Enum for the Type of Free Bar Location
    /// </summary>
    public enum FreeBarLocation
    {
        /// <summary>
        /// BothSeparated is listed apart from Both, in the same order as Loaction.
        /// </summary>
        None,
        Begin,
        End,
        Both,
        BothSeparated
    }
}
