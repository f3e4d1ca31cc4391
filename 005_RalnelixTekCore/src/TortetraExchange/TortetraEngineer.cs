/*
 * Drives the external TORTETRA Engineer runner for exchanges. Opening or updating a file first
 * resolves the target .alrilix project, creating it, or when requested overwriting it, from a
 * national-code template. ProcessRunner then runs in export mode with the project and the exchange
 * file. GetModel runs the runner in import mode to read a model back. A nonzero runner exit code
 * is reported and thrown as TortetraEngineerInteropException, and other members check for or
 * delete the project file derived from an exchange file's name.
 */
namespace Ralnelix.Tek.Core.TortetraExchange
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Ralnelix.Structural.DataExchange.Interfaces;
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Tek.Resources;
    using Ralnelix.Tek.Utilities;

    public class TortetraEngineer : IProduct
    {
        public TortetraEngineer(IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;
            ExchangeSettings = componentProvider.Resolve<ISettingsProvider>().ExchangeSettings;
        }

        /// <summary>
        /// OpenFile, UpdateFile and UpdateFileTwice always return true; failures surface only as
        /// exceptions from TryOpenExchangeFile.
        /// </summary>
        public bool OpenFile(string file, string projectPath)
        {
            TryOpenExchangeFile(file, projectPath);
            return true;
        }

        public bool UpdateFile(string outputFile, string projectPath)
        {
            TryOpenExchangeFile(outputFile, projectPath);
            return true;
        }

        /// <summary>
        /// The export runs twice, and only the second run's exit code is checked.
        /// </summary>
        public bool UpdateFileTwice(string outputFile, string projectPath)
        {
            TryOpenExchangeFile(outputFile, projectPath, true);
            return true;
        }

        public void GetModel(string outputFile)
        {
            // With IgnoreEndReactions the plain TDX file is passed, otherwise the result TDX file;
            // the project name argument is always empty.
            TryGetSeptModel(outputFile, ExchangeSettings.IgnoreEndReactions ? Locations.GetTDXFile() : Locations.GetResultTDXFile(), string.Empty);
        }

        /// <summary>
        /// A null directory leaves the result true without deleting anything; any exception from
        /// SetAttributes or Delete is swallowed and yields false.
        /// </summary>
        public bool DeleteExistingProject(string outputFile)
        {
            var directory = Path.GetDirectoryName(outputFile);
            var result = true;
            if (directory != null)
            {
                var projectFile = GetProjectFile(outputFile, directory);
                try
                {
                    if (File.Exists(projectFile))
                    {
                        File.SetAttributes(projectFile, FileAttributes.Normal);
                        File.Delete(projectFile);
                    }
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }

        private IComponentProvider ComponentProvider { get; }

        private ExchangeSettings ExchangeSettings { get; }

        /// <summary>
        /// Resolved on each access; every runner call hands the reporter to a new ProcessRunner.
        /// </summary>
        private IStatusReporterService StatusReporter { get { return ComponentProvider.Resolve<IStatusReporterService>(); } }

        private INotificationService NotificationService { get { return ComponentProvider.Resolve<INotificationService>(); } }

        /// <summary>
        /// False when Path.GetDirectoryName returns null, as for a root path.
        /// </summary>
        public bool IsProjectFileExist(string outputFile)
        {
            var directory = Path.GetDirectoryName(outputFile);
            return directory != null && File.Exists(GetProjectFile(outputFile, directory));
        }

        /// <summary>
        /// A null directory, as for a root path, makes this a silent no-op. A nonzero exit code
        /// from the runner is reported and then thrown as TortetraEngineerInteropException.
        /// </summary>
        private void TryOpenExchangeFile(string t2SFile, string tortetraProjectPath, bool updateOnceAgain = false)
        {
            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Status_Launching_Tortetra_Engineer_Project));

            var exchangeDirectory = Path.GetDirectoryName(t2SFile);

            if (exchangeDirectory != null)
            {
                // The derived project file next to the exchange file is used when no project path
                // is given or a new project is requested; otherwise the given path is used.
                var projectFile = string.IsNullOrEmpty(tortetraProjectPath) || ExchangeSettings.CreateNewTortetraProject ? GetProjectFile(t2SFile, exchangeDirectory) : tortetraProjectPath;
                bool isOverwrite;
                // CreateNewTortetraProject also serves as the overwrite flag, so requesting a new
                // project replaces an existing file at that path with the template.
                var femFile = GetFemFileModel(projectFile, ExchangeSettings.CreateNewTortetraProject, ExchangeSettings.NationalCode, out isOverwrite);
                if (femFile.Length > 0)
                {
                    var processRunner = new ProcessRunner(StatusReporter);
                    // The runner receives the project file first and the exchange file second,
                    // together with the configured TORTETRA version.
                    var returnValue = processRunner.Run(ActionType.Export, new List<string> { femFile, t2SFile }, ExchangeSettings.TortetraVersion);

                    if (updateOnceAgain)
                    {
                        returnValue = processRunner.Run(ActionType.Export, new List<string> { femFile, t2SFile }, ExchangeSettings.TortetraVersion);
                    }

                    if (returnValue != 0)
                    {
                        StatusReporter.ReportError(Resources.Unable_To_Update_The_Model);
                        throw new TortetraEngineerInteropException(Resources.Unable_To_Update_The_Model);
                    }
                }
            }
        }

        /// <summary>
        /// For "C:\x\model.xml" this gives "C:\x\model.alrilix".
        /// </summary>
        private string GetProjectFile(string outputFile, string directoryName)
        {
            return Path.Combine(directoryName, Path.GetFileNameWithoutExtension(outputFile) + ".alrilix");
        }

        private void TryGetSeptModel(string outputFile, string tdxFile, string projectName)
        {
            NotificationService.Notify(new ProgressInfoArgs(-1, Resources.Status_Reading_Tortetra_Engineer_Project));

            var processRunner = new ProcessRunner(StatusReporter);
            // Arguments go as TDX file, output file and project name in that order; unlike export,
            // no project file is resolved or created first.
            var returnValue = processRunner.Run(ActionType.Import, new List<string> { tdxFile, outputFile, projectName }, ExchangeSettings.TortetraVersion);

            if (returnValue != 0)
            {
                var message = Resources.Unable_To_Get_The_Model;
                StatusReporter.ReportError(message);
                throw new TortetraEngineerInteropException(message);
            }
        }

        /// <summary>
        /// The template comes from the national-codes file for the given code, inside the templates
        /// folder of the configured version. An existing project is replaced only when overwrite is
        /// set, and a missing one is always created from the template. An existing one without
        /// overwrite is left as is. projectLaunched is always false.
        /// </summary>
        private string GetFemFileModel(string tortetraProject, bool overwrite, NationalCode nationalCode, out bool projectLaunched)
        {
            var nationalCodes = new NationalCodes(Locations.GetNationalCodesFile());
            var templateFile = Path.Combine(Locations.GetTortetraTemplatesFolder(ExchangeSettings.TortetraVersion.Version), nationalCodes.GetAlrilixPtTemplate(nationalCode));

            projectLaunched = false;
            var exists = File.Exists(tortetraProject);
            if (exists && overwrite)
            {
                try
                {
                    // Setting Normal clears a read-only attribute that would make Delete fail.
                    File.SetAttributes(tortetraProject, FileAttributes.Normal);
                    File.Delete(tortetraProject);
                    File.Copy(templateFile, tortetraProject);
                }
                catch (UnauthorizedAccessException exception)
                {
                    // The catch order matters: UnauthorizedAccessException and IOException keep
                    // their types with resource messages, any other exception becomes a plain
                    // Exception, and each keeps the original as inner exception.
                    throw new UnauthorizedAccessException(Resources.TORTETRA_IO_Overwrite_Exception_Message, exception);
                }
                catch (IOException exception)
                {
                    throw new IOException(Resources.TORTETRA_IO_Overwrite_Exception_Suggestion, exception);
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.TORTETRA_IO_Overwrite_Exception_Message, ex);
                }
            }
            else if (!exists)
            {
                // A failing copy here is not rewrapped and propagates unchanged.
                File.Copy(templateFile, tortetraProject);
            }

            return tortetraProject;
        }
    }
}
