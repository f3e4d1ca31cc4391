/*
 * Builds a project from the Tekla model and its analysis model by running a fixed sequence of
 * builders. LoadProject first makes sure an analysis model exists, which may require the user's
 * consent. It then clears and fills the shared TeklaModel and TeklaAnalysis singletons once, so
 * the builders can read from them. Each builder reports its work units up front, and these set the
 * progress offset and total passed to its Populate call. Services are resolved from the component
 * provider each time they are used.
 */
namespace Ralnelix.Tek.Core.Builders.ModelData
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Tek.Core.Builders.ModelData.BaseClasses;
    using Ralnelix.Tek.Core.TeklaModel;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Tek.Resources;

    #endregion

    public class ProjectBuilder
    {
        public ProjectBuilder(IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;
        }

        public void LoadProject(Project project,ITortetraExchangeSynchronization synchronization)
        {
            // Throws ProcessAbortedException before anything is read if there is no analysis model
            // and one is not created.
            CheckForAnalysisModel();

            ReadProjectOnceToSpeedUp();
            List<ModelBuilderBase> builders = GetBuilders(synchronization).ToList();

            // All work units are gathered before any Populate call, so totalUnits is fixed. With
            // units [10, 5, 3, 0] the total is 18, and the third builder starts at current = 15.
            var builderUnits = builders.Select(x => x.GetWorkUnits()).ToList();
            var totalUnits = builderUnits.Sum(x => x);
            long current = 0;

            Enumerable.Range(0, builders.Count).ToList().ForEach(x =>
            {
                // Each builder clears its cache before populating, and each one adds to the same
                // project object.
                builders[x].ResetCache();
                builders[x].Populate(project, current, totalUnits);
                current += builderUnits[x];
            });
        }

        #region properties
        private IStatusReporterService StatusReporter => ComponentProvider.Resolve<IStatusReporterService>();
        private INotificationService NotificationService => ComponentProvider.Resolve<INotificationService>();
        private IDialogService DialogService => ComponentProvider.Resolve<IDialogService>();
        private ISettingsProvider SettingsProvider => ComponentProvider.Resolve<ISettingsProvider>();
        private IComponentProvider ComponentProvider { get; }

        private ExchangeSettings ExchangeSettings => SettingsProvider.ExchangeSettings;
        #endregion

        #region methods
        private void ReadProjectOnceToSpeedUp()
        {
            TeklaModel.Instance.Clear();
            TeklaAnalysis.Instance.Clear();
            try
            {
                // Both status messages pass -1 where the later per-builder progress passes unit
                // counts.
                NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Status_Reading_Tekla_Model));
                // ExportMode.All reads every model object; any other mode reads only the user's
                // selection.
                if (ExchangeSettings.ExportMode == ExportMode.All)
                {
                    TeklaModel.Instance.GetObjects();
                }
                else
                {
                    TeklaModel.Instance.GetSelectedObjects();
                }

                NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Status_Reading_Tekla_Analysis_Model));
                TeklaAnalysis.Instance.EnumerateAll(ExchangeSettings.AnalysisModelName);
            }
            catch (Exception e)
            {
                // Any failure is reported and swallowed, so building continues with whatever was
                // read. The interop exception's inner text is logged when available, otherwise a
                // generic message.
                var ex = e as TeklaStructuresInteropException;
                // Write the message to the log, regardless if exception exists or not
                StatusReporter.ReportError(ex?.Exception.ToString() ?? Resources.Tekla_Interop_AnalysisModel_Exception_Message);
            }
        }

        private void CheckForAnalysisModel()
        {
            if (!TeklaAnalysis.Instance.GetAllAnalysisModels().Any())
            {
                var x = DialogService.PromptForContinuation(Resources.Auto_Create_Analytical_Model_Warning, MessageBoxButton.YesNoCancel);
                // Any answer other than true aborts, and so does a failed insert of the
                // default-named analysis model.
                if (x != true || !TeklaAnalysis.Instance.InsertAnalysisModel(Resources.Default_Analysis_Model_Name))
                {
                    throw new ProcessAbortedException();
                }
            }
        }

        private IEnumerable<ModelBuilderBase> GetBuilders(ITortetraExchangeSynchronization synchronization)
        {
            // The order matters: RegidArmsBuilder runs after the members and nodes builders
            // because in Selected mode it only keeps links whose end nodes are already in the
            // project.
            return new List<ModelBuilderBase>
            {
                new MembersBuilder(ComponentProvider, synchronization),
                new NodesBuilder(ComponentProvider, synchronization),
                new RegidArmsBuilder(ComponentProvider, synchronization),
                new PradsBuilder(ComponentProvider, synchronization)
            };
        }
        #endregion
    }
}
