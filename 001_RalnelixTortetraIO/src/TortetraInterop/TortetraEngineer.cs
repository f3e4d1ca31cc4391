/*
 * Drives the interop process in two ways: it pushes an exchange file into a project file, and it
 * pulls a model out into an output file. Exchange settings are read once, at construction.
 * OpenExchangeFile picks or creates the .alrilix project from a national-code template, then runs
 * the Export action with the project and the exchange file. GetSeptModel runs the Import action
 * with a TDX file, the output file and a project name. A nonzero runner result is reported to the
 * status reporter and thrown as TortetraEngineerInteropException. Two helpers check for, or
 * delete, the project file that sits beside a given file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using Ralnelix.Structural.Analysis.ModelData;
using TekResources = Ralnelix.Tek.Resources.Resources;

namespace Ralnelix.Tortetra.IO.TortetraInterop
{
    public class TortetraEngineer : ITortetraEngineer
    {
        public TortetraEngineer(IComponentProvider componentProvider)
        {
            ComponentProvider = componentProvider;

            // The settings are captured here once, so ISettingsProvider must be resolvable when
            // the object is constructed.
            ISettingsProvider settingsProvider = componentProvider.Resolve<ISettingsProvider>();
            ExchangeSettings = settingsProvider.ExchangeSettings;
        }

        public void OpenExchangeFile(string t2SFile, string tortetraProjectPath)
        {
            TryOpenExchangeFile(t2SFile, tortetraProjectPath);
        }

        public void GetSeptModel(string outputFile)
        {
            // IgnoreEndReactions selects the plain TDX file over the results TDX file; the project
            // name is passed as empty.
            TryGetSeptModel(outputFile, ExchangeSettings.IgnoreEndReactions ? Locations.GetTDXFile() : Locations.GetResultTDXFile(), "");
        }

        public void GetSeptModel(string outputFile, string tdxFile, string projectName)
        {
            TryGetSeptModel(outputFile, tdxFile, projectName);
        }
        
        public bool IsProjectFileExist(string outputFile)
        {
            string directoryName = Path.GetDirectoryName(outputFile);

            // A path with no directory part returns false without touching the disk;
            // C:\work\model.t2s checks for C:\work\model.alrilix.
            return directoryName != null && File.Exists(GetProjectFile(outputFile, directoryName));
        }

        public bool DelteExistingTortetraProject(string outputFile)
        {
            string directoryName = Path.GetDirectoryName(outputFile);
            // Stays true when there is no directory part or no file to delete; it becomes false
            // only if clearing attributes or deleting throws.
            bool success = true;

            if (directoryName != null)
            {
                string tortetraProject = GetProjectFile(outputFile, directoryName);

                try
                {
                    if (File.Exists(tortetraProject))
                    {
                        // Clearing attributes such as read-only first keeps Delete from failing on
                        // a protected file.
                        File.SetAttributes(tortetraProject, FileAttributes.Normal);
                        File.Delete(tortetraProject);
                    }
                }
                catch
                {
                    success = false;
                }
            }
            return success;            
        }

        private IComponentProvider ComponentProvider { get; }

        private ExchangeSettings ExchangeSettings { get; }

        /// <summary>
        /// Resolved on every access rather than cached.
        /// </summary>
        private IStatusReporterService StatusReporter => ComponentProvider.Resolve<IStatusReporterService>();

        private INotificationService NotificationService => ComponentProvider.Resolve<INotificationService>();

        private void TryOpenExchangeFile(string t2SFile, string tortetraProjectPath)
        {
            NotificationService.Notify(new ProgressInfoArgs(-1, TekResources.Status_Launching_Tortetra_Engineer_Project));

            // If the exchange file path has no directory part, the whole method does nothing and
            // raises no error.
            string directoryName = Path.GetDirectoryName(t2SFile);

            if (directoryName != null)
            {
                // A new project, named after the exchange file with an .alrilix extension beside it,
                // is used when no path is given or new projects are forced; otherwise the given
                // path is used as is.
                string tortetraProject = string.IsNullOrEmpty(tortetraProjectPath) || ExchangeSettings.CreateNewTortetraProject
                    ? GetProjectFile(t2SFile, directoryName)
                    : tortetraProjectPath;

                // The projectLaunched output is discarded.
                string femFileModel = GetFemFileModel(tortetraProject, ExchangeSettings.CreateNewTortetraProject, ExchangeSettings.NationalCode, out var _);

                if (femFileModel.Length > 0)
                {
                    var runner = new ProcessRunner(StatusReporter);
                    // Export sends the "update" command with the base path, the project file and
                    // the exchange file, in that order.
                    int errorCode = runner.Run(ActionType.Export, new List<string> { femFileModel, t2SFile }, ExchangeSettings.TortetraVersion);

                    if (errorCode != 0)
                    {
                        StatusReporter.ReportError(TekResources.Unable_To_Update_The_Model);
                        throw new TortetraEngineerInteropException(TekResources.Unable_To_Update_The_Model);
                    }
                }
            }
        }

        private string GetProjectFile(string outputFile, string directoryName)
        {
            // For outputFile C:\w\model.t2s and directory C:\w this gives C:\w\model.alrilix.
            return Path.Combine(directoryName, Path.GetFileNameWithoutExtension(outputFile) + ".alrilix");
        }

        private void TryGetSeptModel(string outputFile, string tdxFile, string projectName)
        {
            NotificationService.Notify(new ProgressInfoArgs(-1, TekResources.Status_Reading_Tortetra_Engineer_Project));

            var runner = new ProcessRunner(StatusReporter);
            // Import sends the "export" command; an empty project name is still passed, as "".
            int errorCode = runner.Run(ActionType.Import, new List<string> { tdxFile, outputFile, projectName }, ExchangeSettings.TortetraVersion);

            if (errorCode != 0)
            {
                string msg = TekResources.Unable_To_Get_The_Model;
                StatusReporter.ReportError(msg);
                throw new TortetraEngineerInteropException(msg);
            }
        }

        /// <summary>
        /// Makes sure the project file exists and returns its path unchanged. If the file exists
        /// and overwrite is set, it is replaced by the template. If it is absent, the template is
        /// copied whatever overwrite says. If it exists and overwrite is not set, it is kept as is.
        /// </summary>
        private string GetFemFileModel(string tortetraProject, bool overwrite, NationalCode nationalCode, out bool projectLaunched)
        {
            var nationalCodes = new NationalCodes(Locations.GetNationalCodesFile());
            // The template name comes from the national-codes file for the given code, and is
            // looked up in the templates folder for the configured version.
            var templateFile = nationalCodes.GetAlrilixPtTemplate(nationalCode);
            var projectTemplateFile = Path.Combine(Locations.GetTortetraTemplatesFolder(ExchangeSettings.TortetraVersion.Version), templateFile);

            projectLaunched = false;
            
            bool fileExists = File.Exists(tortetraProject);

            // The non-short-circuit & gives the same result here, since both operands are plain
            // bools.
            if (fileExists & overwrite)
            {
                // Failures are rethrown with localized messages and the original exception kept as
                // inner; if Delete succeeds but Copy then fails, the old project file is already
                // gone.
                try
                {
                    File.SetAttributes(tortetraProject, FileAttributes.Normal);
                    File.Delete(tortetraProject);
                    File.Copy(projectTemplateFile, tortetraProject);
                }
                catch (UnauthorizedAccessException ex)
                {
                    throw new UnauthorizedAccessException(TekResources.TORTETRA_IO_Overwrite_Exception_Message, ex);
                }
                catch (IOException ex)
                {
                    throw new IOException(TekResources.TORTETRA_IO_Overwrite_Exception_Suggestion, ex);
                }
                catch (Exception ex)
                {
                    throw new Exception(TekResources.TORTETRA_IO_Overwrite_Exception_Message, ex);
                }
            }
            else if (!fileExists)
            {
                // This copy is outside the try, so its exceptions propagate unchanged.
                File.Copy(projectTemplateFile, tortetraProject);
            }
           
            return tortetraProject;
        }
    }
}
