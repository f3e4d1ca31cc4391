/*
 * Exports the model to a TORTETRA exchange file and, in API exchange mode, hands that file to the
 * TORTETRA Engineer runner. Execute takes the path of a temporary exchange file as its first
 * argument. It builds a Project seeded from the backup of the last exchange and passes it to
 * ProjectBuilder.LoadProject. It then removes any stale file at that path, writes the new file,
 * launches the runner and stores backup data. The TortetraExchangeSynchronization created in
 * GetProject is shared by these steps, so GetProject must run before LoadProject and the later
 * calls. Any failure is reported through the status reporter and rethrown.
 */
namespace Ralnelix.Tek.Core.TortetraExchange
{
    using System;
    using System.IO;
    using Backup;
    using Builders.ModelData;
    using Ralnelix.Structural.DataExchange.Generator;
    using Ralnelix.Structural.ModelData;
    using Ralnelix.Structural.ModelData.Enums;
    using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
    using ExchangeMode = Ralnelix.Structural.DataExchange.Enums.ExchangeMode;
    using Interfaces;
    using Resources;
    using Ralnelix.Tek.Utilities;

    public class ExportTeklaAction : ITeklaAction
    {
        /// <summary>
        /// ExchangeSettings is captured once here, whereas ProjectSettings is resolved anew from
        /// the settings provider on every access.
        /// </summary>
        public ExportTeklaAction(IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;
            StatusReporter = ComponentProvider.Resolve<IStatusReporterService>();
            NotificationService = ComponentProvider.Resolve<INotificationService>();
            ExchangeSettings = ComponentProvider.Resolve<ISettingsProvider>().ExchangeSettings;
        }

        public ActionType Action { get; }

        public IStatusReporterService StatusReporter {get; set;}

        public IComponentProvider ComponentProvider { get; set; }

        public INotificationService NotificationService { get; set; }

        public string TORTETRAFilePath { get; set; }

        private ExchangeSettings ExchangeSettings { get;  }

        private ProjectSettings ProjectSettings => ComponentProvider.Resolve<ISettingsProvider>().ProjectSettings;

        private TortetraExchangeSynchronization TortetraExchangeSynchronization { get; set; }

        public void Execute(params object[] args)
        {
            try
            {
                // args[0] must exist and be non-null: an empty array or a null first argument
                // throws here, and the general catch below logs, reports and rethrows it.
                var generatedTortetraTempFile = args[0].ToString();
                if (string.IsNullOrEmpty(generatedTortetraTempFile))
                    return;

                var builder = new ProjectBuilder(ComponentProvider);
                // GetProject also creates TortetraExchangeSynchronization, which LoadProject
                // receives on the next line, so this call has to come first.
                var project = GetProject(generatedTortetraTempFile);
                builder.LoadProject(project, TortetraExchangeSynchronization);


                // The old file is removed only after the project is loaded and before WriteData
                // regenerates it; setting Normal clears a read-only attribute that would make
                // Delete fail.
                if (File.Exists(generatedTortetraTempFile))
                {
                    File.SetAttributes(generatedTortetraTempFile, FileAttributes.Normal);
                    File.Delete(generatedTortetraTempFile);
                }

                // Updated and deleted items are marked before the file is written, and the backup
                // is written only after LaunchTortetra returns, so an exception from the launch
                // skips the backup.
                TortetraExchangeSynchronization?.MarkUpdatedAndDeletedItems(project);
                WriteData(project, generatedTortetraTempFile);
                LaunchTortetra(project, generatedTortetraTempFile);
                TortetraExchangeSynchronization?.WriteBackupData(project);

                // Only the extension changes, so C:\x\model.xml becomes C:\x\model.alrilix; the
                // property is set only when every step above finished without throwing.
                TORTETRAFilePath = Path.ChangeExtension(generatedTortetraTempFile, ".alrilix");
            }
            catch(ProcessAbortedException)
            {
                StatusReporter.ReportError(Resources.ProcessAbortedExceptionMessage);
                throw;
            }
            catch (Exception ex)
            {
                StatusReporter.LogError(ex.ToString());
                StatusReporter.ReportError(ex.Message);
                throw;
            }

        }


        private void LaunchTortetra(Project project, string outputFile)
        {
            // In any other exchange mode the file is only written and nothing is launched.
            if (ExchangeSettings.ExchangeMode == ExchangeMode.TortetraEngineerAPI)
            {
                NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Status_Launching_Tortetra_Engineer_Project));

                TortetraEngineer tortetraProduct = new TortetraEngineer(ComponentProvider);
                // UpdateFile opens the generated file against the configured TORTETRA project
                // path; TortetraEngineer decides whether a derived project file is used instead.
                tortetraProduct.UpdateFile(outputFile, ProjectSettings.TortetraFilePath);
            }
        }

        private Project GetProject(string outputFile)
        {
            var project = new Project
            {
                Version = "TORTETRA Engineer 16.1.62",
                StructureType = StructureType.Structure2DXY,
            };

            //Creates a copy of last exchanged data from backup project

            TortetraExchangeSynchronization = new TortetraExchangeSynchronization(ComponentProvider);
            // The synchronization object is replaced on every call, so each Execute starts from
            // fresh synchronization state.
            TortetraExchangeSynchronization.LoadDataFromBackup(project, ActionType.Export);

            return project;
        }


        private void WriteData(Project project, string file)
        {
            // -1 is passed as the progress value, as in LaunchTortetra, rather than a percentage.
            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Status_Generating_TORTETRA_File));

            FileGenerator generator = new TortetraFileGenerator(new TortetraSettings(ComponentProvider));
            generator.GenerateFile(project, file);

            // The created-file status is reported only after GenerateFile returns without
            // throwing.
            StatusReporter.ReportStatus(string.Format(Resources.TORTETRA_File_Created, file));
        }
    }
}
