using System;
using System.Collections.Generic;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Represent Reinforcement details
    /// </summary>
    [Serializable]
    public class ReinforcementDetails : ElementDetails
    {
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>
        /// The Name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Host Name.
        /// </summary>
        /// <value>
        /// The Host Name.
        /// </value>
        public string HostName { get; set; }

        /// <summary>
        /// List of Curves representing profile definition of a reinforcement
        /// </summary>
        public List<CurveDetails> CurveDetailList { get; set; } = new List<CurveDetails>();

        /// <summary>
        /// Gets or Sets the Revit Element Ids associated with this application Id.
        /// </summary>
        public List<int> RevitIds { get; set; }
        /// <summary>
        /// RevitIds has no initializer and starts as null, unlike CurveDetailList.
        /// </summary>
        public ReinforcementType ReinforcementType { get; set; }
    }
}
