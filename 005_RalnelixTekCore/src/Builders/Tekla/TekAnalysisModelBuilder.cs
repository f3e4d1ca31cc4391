/*
 * Keeps a Tekla analysis model for the exchange and sets it to the NeutralFileIOLib engine. Build
 * runs the single InsertAnalyticalModel step between two progress reports. InsertAnalyticalModel
 * first has the base create the analysis model. It then either updates an existing model with the
 * same name, or inserts the new model and sets its options.
 */
using System;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Tekla.Structures.Analysis;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekAnalysisModelBuilder : TeklaBuilderBase
    {
        public TekAnalysisModelBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        { }

        public override void Start()
        { }

        /// <summary>
        /// Ten units, matching the two reports in Build at +5 and +10.
        /// </summary>
        public override long GetWorkUnits()
        {
            return 10;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            NotifyProgress(currentlyProcessed + 5, totalUnits, Resources.Resources.Status_Updating_Tekla_Analytical_Model);
            InsertAnalyticalModel();
            NotifyProgress(currentlyProcessed + 10, totalUnits, Resources.Resources.Status_Updating_Tekla_Analytical_Model);
        }

        public override void Commit()
        { }

        private void InsertAnalyticalModel()
        {
            CreateAnalysisModel();
            var analysisModel = GetAnalysisModel();
            var existingAnalyticalModels = TeklaCore.GetAnalyticalModels();
            // Any stops at the first model whose name matches exactly and case-sensitively, so
            // only that model gets its engine set and saved through Modify.
            var analyticalModelExists = existingAnalyticalModels.Any(x =>
            {
                var existingModel = x.TeklaItem as AnalysisModel;
                if ((existingModel?.AnalysisModelName?.Equals(analysisModel.AnalysisModelName, StringComparison.InvariantCulture)) == true)
                {
                    existingModel.AnalysisEngine = "NeutralFileIOLib";
                    existingModel.Modify();
                    return true;
                }
                return false;
            });
            // Curved members, axis location and engine are set only on this insert path, and
            // Modify saves them.
            if (!analyticalModelExists)
            {
                analysisModel.Insert();
                AnalysisModel.UseTrueCurvedMembers = true;
                AnalysisModel.MemberAxislocation = AnalysisModel.AxisLocationEnum.REFERENCE_AXIS_ECCENTRICITY_BY_NEUTRAL_AXIS;
                AnalysisModel.AnalysisEngine = "NeutralFileIOLib";
                AnalysisModel.Modify();
            }
        }
    }
}
