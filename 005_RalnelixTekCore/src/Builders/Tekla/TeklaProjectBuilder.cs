using System.IO;
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Core.Builders.Tekla.BaseClasses;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Tekla.Structures.Model;
using Environment = System.Environment;

namespace Ralnelix.Tek.Core.Builders.Tekla
{
    /// <summary>
    /// Opens or creates the target model before the member builders run; it claims no work units,
    /// so it never advances the progress count.
    /// </summary>
    public class TeklaProjectBuilder : TeklaBuilderBase
    {
        private const string TemplateName = "None";

        public TeklaProjectBuilder(IComponentProvider componentProvider, Project project, ITortetraExchangeSynchronization synchronization)
            : base(componentProvider, project, synchronization)
        { }

        public override void Start()
        { }

        public override long GetWorkUnits()
        {
            return 0;
        }

        public override void Build(long currentlyProcessed, long totalUnits)
        {
            if (ExchangeSettings.CreateNewTortetraProject)
            {
                var modelHandler = new ModelHandler();

                NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Resources.Status_Opening_Tekla_Structures_Model));
                var currentPath = Path.Combine(GetTeklaModelsDirectory(), Project.ProjectFileName);

                //Only reinitialize model, if it is not the same as the currently opened model - to not lose changes
                var currentOpenedModelPath = TeklaCore.GetCurrentModelPath();
                // The comparison ignores letter case, so a path that differs from the open model
                // only in letter case does not reopen the model.
                if (!currentPath.Equals(currentOpenedModelPath, System.StringComparison.OrdinalIgnoreCase))
                {
                    bool success;
                    // An existing model folder is opened; otherwise a single-user model is created
                    // at the same path with the "None" template.
                    if (Directory.Exists(currentPath))
                        success = modelHandler.Open(currentPath, false);
                    else
                        success = modelHandler.CreateNewSingleUserModel(Project.ProjectFileName ?? string.Empty, currentPath, TemplateName);
                    StatusReporter.ReportStatus(success ? "The model opened successfully." : "The current model is not saved.");
                }
            }
        }

        public override void Commit()
        { }

        /// <summary>
        /// Get first valid Tekla Structures models directory. Prefer XS_MODEL_BACKUP_DIRECTORY. If not use Desktop
        /// </summary>
        private string GetTeklaModelsDirectory()
        {
            // The trailing backslash is trimmed first because GetDirectoryName would otherwise
            // return the configured folder itself rather than its parent.
            var dir = Path.GetDirectoryName(TeklaCore.GetTeklaEnvironmentConfiguration("XS_MODEL_BACKUP_DIRECTORY").TrimEnd('\\'));
            // Falls back to the desktop when the parent folder does not exist.
            if (!Directory.Exists(dir))
                return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            return dir;
        }
    }
}
