using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Common base for finite actions in SAF.
    /// </summary>
    public abstract class SenStructuralActionFreeBase : SenStructuralActionBaseNoCurve, IHasCoordinateCurves
    {
        /// <summary>
        /// Each subclass reports the kind of geometry to create for it. The curve action returns
        /// Curve1D.
        /// </summary>
        public abstract AutoCreation CreationType();

        // Dummy property for DataAccess to record references to CoordinateCurves.
        [SenProperty("")]
        public IEnumerable<SenCoordinateCurve> Curves { get; set; }

        [SenProperty("E2B671A4-2A15-41E5-84BD-5A2A5B827A40")]
        public Location Location { get; set; }

        /// <summary>
        /// This returns true unless a subclass overrides it.
        /// </summary>
        public virtual bool IsAutoCreation()
        {
            return true;
        }
    }
}
