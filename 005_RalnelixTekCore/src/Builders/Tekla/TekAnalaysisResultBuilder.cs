/*
 * Writes analysis results onto Tekla beam parts as user properties. Start clears the shared
 * TeklaModel instance and recreates the model. Build walks every project member, copies each
 * result key and value onto its matching part and saves the part, and Commit commits the
 * accumulated changes. The work-unit count is the number of result entries, or zero when no
 * results are available, and Build does nothing when end reactions are set to be ignored.
 */
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Core.Services;
using Ralnelix.Tek.Core.TeklaModel;
using Ralnelix.Tek.Interfaces;
using Tekla.Structures;
using Tekla.Structures.Model;
using RES = Ralnelix.Tek.Resources.Resources;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    public class TekAnalaysisResultBuilder : BaseClasses.TeklaBuilderBase
    {
        private readonly AnalysisResultsHelper _resultsHelper;
        public TekAnalaysisResultBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization) : base(componentProvider, project, synchronization)
        {
            _resultsHelper = new AnalysisResultsHelper(Project, ExchangeSettings);
        }

        #region ImplementedInterfaces

        public override  long GetWorkUnits()
        {
            return _resultsHelper.IsResultsAvailable() ?
                _resultsHelper.GetResultCollection().Count : 0;
        }

        public override void Start()
        {
            Ralnelix.Tek.Core.TeklaModel.TeklaModel.Instance.Clear();
            CreateModel();
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            if(ExchangeSettings.IgnoreEndReactions) return;
            UpdateAnalysisResult(currentlyProcessed,totalUnits);
        }
        public override void Commit()
        {
            TeklaModel.CommitChanges();
        }
        #endregion ImplementedInterfaces

        #region ParticularProperties

        private void UpdateAnalysisResult( long currentlyProcessed, long totalUnits)
        {
            if (!_resultsHelper.IsResultsAvailable()) return;
            // Members without a matching part or without results are skipped before
            // NotifyProgress, so progress advances only for members that were written.
            foreach (var member in Project.Members.Values)
            {
                var part = GetBeamEntity(member);
                if(part == null) continue;
                var results = _resultsHelper.GetResult(member);
                if(results == null) continue;
                foreach (var pair in results)
                {
                    part.SetUserProperty(pair.Key, pair.Value);
                }

                // Success or failure of Modify is reported as a notification for each written
                // member.
                if (part.Modify())
                {
                    StatusReporter.ReportStatus(string.Format(RES.End_reactions_Updated, part.Name));
                    NotificationService.Notify(new ImportNotificationArgs(RES.End_Reactions, true));
                }
                else
                {
                    NotificationService.Notify(new ImportNotificationArgs(RES.End_Reactions, false));

                }
                // currentlyProcessed is a by-value copy, so the increment advances the count only
                // within this call.
                NotifyProgress(currentlyProcessed++, totalUnits, RES.End_Reactions);
            }
        }

        #endregion ParticularProperties
    }
}
