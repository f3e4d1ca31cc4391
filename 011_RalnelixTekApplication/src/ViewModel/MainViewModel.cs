/*
 * Backs the main WPF window that exports the current model to a project file and imports one back,
 * with every choice stored in a shared ExchangeSettings object. The Selected* and flag properties
 * read and write straight through to ExchangeSettings, so a change in the view lands in the
 * settings with no copy kept here. OnExport and OnImport work out a file path, ask the user where
 * needed, then hand the path to TriggerAction, which runs an ITeklaAction on a background task and
 * continues into GenerateReportAndCleanup to write an HTML report. A fresh SummaryViewModel is
 * created before each action and torn down by RaiseProcessCompleted when it closes, and the
 * ProcessStarted and ProcessCompleted events bracket the work for listeners. Services are fetched
 * through ComponentProvider on every access, not held in fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Ralnelix.Structural.DataExchange.Enums;
using Ralnelix.Structural.DataExchange.Interfaces;
using Ralnelix.Structural.DataExchange.Parser;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Interfaces.DataStructures;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Application.ViewModel
{
    using Resources = global::Ralnelix.Tek.Resources.Resources;

    public class MainViewModel : BindableBase
    {
        /// <summary>
        /// Holds the summary for the action in progress. InitializeSummaryViewModel sets it and
        /// RaiseProcessCompleted sets it back to null, so between actions it is null.
        /// </summary>
        private SummaryViewModel _summaryViewModel;

        /// <summary>
        /// The settings view model passed in. The direct-exchange import writes IgnoreEndReactions
        /// through it when the user agrees to retry without end reactions.
        /// </summary>
        private ExchangeSettingsViewModel _exchangeSettingsVm;
        /// <summary>
        /// ExchangeSettings must be assigned before the collections below, because
        /// GetTortetraVersions and the SelectedTortetraVersion lookup both read it.
        /// </summary>
        public MainViewModel(IComponentProvider componentProvider, ExchangeSettingsViewModel exchangeSettingsViewModel)
        {
            ComponentProvider = componentProvider;
            SettingsProvider = ComponentProvider.Resolve<ISettingsProvider>();
            ExchangeSettings = SettingsProvider?.ExchangeSettings;

            _exchangeSettingsVm = exchangeSettingsViewModel;
            // This list is fixed to these two codes, while the two mode lists below are filled
            // from their enums.
            NationalCodes = new ObservableCollection<NationalCode>
                                {
                                    NationalCode.Eurocodes,
                                    NationalCode.Dutch_code
                                };
            ExchangeModes = new ObservableCollection<ExchangeMode>(EnumExtensions.GetEnums<ExchangeMode>());
            ExportModes = new ObservableCollection<ExportMode>(EnumExtensions.GetEnums<ExportMode>());
            TortetraVersions = new ObservableCollection<TortetraVersion>(GetTortetraVersions());
            // Picks the last list entry whose Version equals the saved one and writes it back
            // through the setter. If nothing is saved or nothing matches, the stored version
            // becomes null.
            SelectedTortetraVersion = TortetraVersions.LastOrDefault(x => (ExchangeSettings.TortetraVersion != null) &&  x.Version.Equals(ExchangeSettings.TortetraVersion.Version));
            ExportCommand = new DelegateCommand(OnExport, true);
            ImportCommand = new DelegateCommand(OnImport, true);
            AddTortetraVersionCommand = new DelegateCommand(AddNewTortetraVersion, true);
            MaterialMappingsCommand = new DelegateCommand(ShowMaterialMappings, true);
            CrossSectionMappingsCommand = new DelegateCommand(ShowCrossSectionMappings, true);
            ParameterMappingsCommand = new DelegateCommand(ShowParameterMappings, true);
        }
        public ISettingsProvider SettingsProvider { get; set; }
        public ICommand ExportCommand { get; set; }
        public ICommand ImportCommand { get; set; }
        public ICommand AddTortetraVersionCommand { get; set; }
        public ICommand MaterialMappingsCommand { get; set; }
        public ICommand CrossSectionMappingsCommand { get; set; }
        public ICommand ParameterMappingsCommand { get; set; }
        public IComponentProvider ComponentProvider { get; set; }
        public ExchangeSettings ExchangeSettings { get; set; }
        public ObservableCollection<NationalCode> NationalCodes { get; set; }
        public ObservableCollection<TortetraVersion> TortetraVersions { get; set; }
        public ObservableCollection<ExchangeMode> ExchangeModes { get; set; }
        public ObservableCollection<ExportMode> ExportModes { get; set; }
        /// <summary>
        /// This property and the ones after it up to UpdateTortetraProject keep no state of their
        /// own. Each one forwards to ExchangeSettings and raises a change so the binding refreshes.
        /// </summary>
        public NationalCode SelectedNationalCode
        {
            get { return ExchangeSettings.NationalCode; }
            set
            {
                ExchangeSettings.NationalCode = value;
                RaisePropertyChanged(() => SelectedNationalCode);
            }
        }
        public TortetraVersion SelectedTortetraVersion
        {
            get { return ExchangeSettings.TortetraVersion; }
            set
            {
                ExchangeSettings.TortetraVersion = value;
                RaisePropertyChanged(() => SelectedTortetraVersion);
            }
        }
        public ExchangeMode SelectedExchangeMode
        {
            get { return ExchangeSettings.ExchangeMode; }
            set
            {
                ExchangeSettings.ExchangeMode = value;
                RaisePropertyChanged(() => SelectedExchangeMode);
            }
        }
        public ExportMode SelectedExportMode
        {
            get { return ExchangeSettings.ExportMode; }
            set
            {
                ExchangeSettings.ExportMode = value;
                RaisePropertyChanged(() => SelectedExportMode);
            }
        }
        public bool CreateNewTortetraProject
        {
            get { return ExchangeSettings.CreateNewTortetraProject; }
            set
            {
                ExchangeSettings.CreateNewTortetraProject = value;
                RaisePropertyChanged(() => CreateNewTortetraProject);
            }
        }
        public bool UpdateTortetraProject
        {
            // This is the inverse view of CreateNewTortetraProject, so two radio buttons can bind to
            // one flag. Setting either one raises a change only for itself, not for its partner.
            get { return !ExchangeSettings.CreateNewTortetraProject; }
            set
            {
                ExchangeSettings.CreateNewTortetraProject = !value;
                RaisePropertyChanged(() => UpdateTortetraProject);
            }
        }
        /// <summary>
        /// The setter raises a change so bound views follow each swap, including the null that is
        /// set when a summary closes.
        /// </summary>
        public SummaryViewModel SummaryViewModel
        {
            get { return _summaryViewModel; }
            set
            {
                _summaryViewModel = value;
                RaisePropertyChanged(() => SummaryViewModel);
            }
        }
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no subscriber.
        /// </summary>
        public event EventHandler ProcessStarted = delegate { };
        public event EventHandler ProcessCompleted = delegate { };

        /// <summary>
        /// Estimates the width at 7 units per character of the longest label, with 105 as the
        /// floor. For example, a longest label of 12 characters gives 84, so 105 is used, and a
        /// 20-character label gives 140.
        /// </summary>
        public double RadioButtonWidth
        {
            get
            {
                return Math.Max(
                    (
                        from x in new List<string>()
                                  {
                                      Resources.Full_Model,
                                      Resources.Direct_Exchange,
                                      Resources.New_Project
                                  }
                        select x.ToCharArray().Length).Max() * 7, 105);
            }
        }

        /// <summary>
        /// Adds the second-column labels to RadioButtonWidth at 7 units per character plus 5, with
        /// 220 as the floor. For example, with RadioButtonWidth 105 and a longest label of 20
        /// characters, 105 + 140 + 5 = 250, which beats 220.
        /// </summary>
        public double ContentWidth
        {
            get
            {
                return Math.Max(RadioButtonWidth +
                    (
                        from x in new List<string>()
                                  {
                                      Resources.Selected_Items,
                                      Resources.File_Exchange,
                                      Resources.Update_Project
                                  }
                        select x.ToCharArray().Length).Max() * 7 + 5, 220);
            }
        }

        /// <summary>
        /// This and the three service properties below call Resolve on every get instead of caching
        /// the result.
        /// </summary>
        private ITeklaCore TeklaCore
        {
            get { return ComponentProvider.Resolve<ITeklaCore>(); }
        }

        private IDialogService DialogService
        {
            get { return ComponentProvider.Resolve<IDialogService>(); }
        }

        private IProduct TortetraEngineer
        {
            get { return ComponentProvider.Resolve<IProduct>(); }
        }

        private IStatusReporterService StatusReporter
        {
            get { return ComponentProvider.Resolve<IStatusReporterService>(); }
        }

        /// <summary>
        /// Path of the HTML report written by GenerateReportAndCleanup, which OpenReport opens. It
        /// keeps the previous run's path until a new report is written.
        /// </summary>
        private string LastReport { get; set; }

        /// <summary>
        /// Copies the settings list into a new list, so the bound collection and
        /// ExchangeSettings.TortetraVersionList are separate lists. This is why
        /// AddNewTortetraVersion adds to both.
        /// </summary>
        private List<TortetraVersion> GetTortetraVersions()
        {
            var tortetraVersions = new List<TortetraVersion>();
            tortetraVersions.AddRange(ExchangeSettings.TortetraVersionList);
            return tortetraVersions;
        }

        /// <summary>
        /// The default name is the model name with a .t2s extension. An empty name stops the export
        /// unless IsUnitTestFlow is set, in which case the empty name is carried on.
        /// </summary>
        private void OnExport()
        {
            var defaultFileName = GetDefaultFileNameForExport();
            if (string.IsNullOrEmpty(defaultFileName) && !ExchangeSettings.IsUnitTestFlow)
            {
                return;
            }
            if (defaultFileName != null)
            {
                // File exchange lets the user pick the save path, seeded with the default name.
                // Direct exchange writes into the folder that GetModelPath creates under the
                // model.
                string outputFilePath = ExchangeSettings.ExchangeMode == ExchangeMode.FileExchange ?
                                            DialogService.GetFileToSave(defaultFileName) :
                                            GetOutputFilePathForExport(defaultFileName);
                // When updating an existing project in direct exchange, the path is replaced by
                // the saved project path with its extension changed to .t2s. For example,
                // folder\Bridge.abc becomes folder\Bridge.t2s.
                if (!ExchangeSettings.CreateNewTortetraProject && ExchangeSettings.ExchangeMode == ExchangeMode.DirectExchange)
                {
                    string tortetraPath = SettingsProvider?.ProjectSettings?.TortetraFilePath;
                    if (tortetraPath != null)
                    {
                        outputFilePath = Path.Combine(Path.GetDirectoryName(tortetraPath), Path.GetFileNameWithoutExtension(tortetraPath) + ".t2s");
                    }
                }
                // CanProceedForExport may also switch between the create-new and update modes
                // before returning true.
                if (!CanProceedForExport(outputFilePath))
                {
                    return;

                }
                // SetAnalysisModel leaves its choice in ExchangeSettings.AnalysisModelName. An
                // empty name there means no model was chosen or created, and the export stops
                // without starting.
                var analysisModels = TeklaCore.GetAnalyticalModels().Select(x => x.Name).ToList();
                SetAnalysisModel(analysisModels);
                if (!string.IsNullOrEmpty(ExchangeSettings.AnalysisModelName))
                {
                    // The summary must exist before TriggerAction, because
                    // GenerateReportAndCleanup and the report builders read SummaryViewModel.
                    InitializeSummaryViewModel(ActionType.Export);
                    TriggerAction(outputFilePath, TeklaCore.GetExportAction());
                }
            }
        }

        /// <summary>
        /// Mirrors OnExport, but uses an .s2t default name and reads a project instead of writing
        /// one.
        /// </summary>
        private void OnImport()
        {
            var defaultFileName = GetDefaultFileName("s2t");
            if (string.IsNullOrEmpty(defaultFileName) && !ExchangeSettings.IsUnitTestFlow)
            {
                return;
            }
            if (defaultFileName == null)
            {
                return;
            }

            // The summary is created before the source path is known, and the later report steps
            // read it.
            InitializeSummaryViewModel(ActionType.Import);
            // GetModelPath creates the target folder as a side effect, even in file exchange,
            // where this combined path is not used.
            var oFilePath = Path.Combine(GetModelPath(), defaultFileName);
            var fileName = ExchangeSettings.ExchangeMode == ExchangeMode.FileExchange ? DialogService.GetFileToOpen("") : oFilePath;

            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // Direct exchange first loads the project through TortetraEngineer.GetModel on a
            // background task, then moves on to ImportModel once loading ends.
            if (ExchangeSettings.ExchangeMode == ExchangeMode.DirectExchange)
            {
                RaiseProcessStarted();

                this.ComponentProvider.Resolve<INotificationService>().Notify(
                    new ProgressInfoArgs(-1, Resources.Status_Reading_Tortetra_Engineer_Project));
                Task.Factory.StartNew(() =>
                    {
                       ThreadExtensions.SetCulture(Thread.CurrentThread, ComponentProvider);
                        try
                        {
                            TortetraEngineer.GetModel(fileName);
                        }
                        catch (TortetraEngineerInteropException )
                        {
                            if (!ExchangeSettings.IgnoreEndReactions)
                            {
                                var response = this.DialogService.PromptForContinuation(Resources.Unable_To_Get_The_Model_With_End_Reactions, MessageBoxButton.YesNo);
                                if (response != null && response.Value)
                                {                                   
                                 _exchangeSettingsVm.IgnoreEndReactions = true;                                    
                                 TortetraEngineer.GetModel(fileName);                                   
                                  }
                                  else
                                  {
                                    throw;
                                   }
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }).ContinueWith(
                        t =>
                            {
                                var app = System.Windows.Application.Current;

                                if (app != null)
                                {
                                   app.Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        ImportModel(t, fileName);
                                    }));
                                }
                                else
                                {
                                    ImportModel(t, fileName);
                                }
                                    
                            }
                        );
                // Returning here keeps direct exchange away from the compatibility check below,
                // because ImportModel does that check once loading is done.
                return;
            }

            if (CheckForEnvironmentCompatibility(fileName))
            {
                TriggerAction(fileName, TeklaCore.GetImportAction());
            }
        }

        /// <summary>
        /// The import runs only when loading succeeded and the national codes are accepted. Because
        /// of the &amp;&amp; order, the compatibility prompt is skipped on a faulted task. Every
        /// other outcome raises ProcessCompleted so listeners are released.
        /// </summary>
        private void ImportModel(Task t, string fileName)
        {
            if (!t.IsFaulted && CheckForEnvironmentCompatibility(fileName))
            {
                TriggerAction(fileName, TeklaCore.GetImportAction());
            }
            else
            {
                // Error details are reported only for a fault that happened while end reactions
                // were being ignored, that is, a failed retry or a failure with the option already
                // on. For a fault where the user declined the retry, the process just completes
                // with no message.
                if (t.IsFaulted && (t.Exception != null) && ExchangeSettings.IgnoreEndReactions)
                {
                    StatusReporter.ReportError(t.Exception.Message);
                    StatusReporter.LogError(t.Exception.ToString());
                    RaiseProcessCompleted(this, null);
                    // Joins the inner exception messages, each followed by a newline. For example,
                    // inner messages "A" and "B" give "A\nB\n".
                    DialogService.ShowError(t.Exception.InnerExceptions.Aggregate("", (x, y) => x + y.Message + Environment.NewLine));
                }
                else
                {
                    RaiseProcessCompleted(this, null);
                }
            }
        }

        private string GetOutputFilePathForExport(string defaultFileName)
        {
            return Path.Combine(GetModelPath(), defaultFileName);
        }

        private string GetDefaultFileNameForExport()
        {
            return GetDefaultFileName("t2s");
        }

        /// <summary>
        /// Returns an empty string after showing an error when no model is open. Otherwise it
        /// returns the model name without its extension plus the given extension; for example,
        /// model name "Tower" with "t2s" gives "Tower.t2s".
        /// </summary>
        private string GetDefaultFileName(string extension)
        {
            var currentModelName = TeklaCore.GetCurrentModelName();
            if (string.IsNullOrEmpty(currentModelName))
            {
                DialogService.ShowError(Resources.Tekla_Model_Not_Found_Error);
                return "";
            }
            return Path.GetFileNameWithoutExtension(currentModelName) + "." + extension;
        }

        /// <summary>
        /// Returns the folder named by Resources.Tortetra_Engineer under the current model path,
        /// creating it first if it is missing.
        /// </summary>
        private string GetModelPath()
        {
            var tortetraPath = Path.Combine(TeklaCore.GetCurrentModelPath(), Resources.Tortetra_Engineer);
            if (!Directory.Exists(tortetraPath))
            {
                Directory.CreateDirectory(tortetraPath);
            }
            return tortetraPath;
        }

        /// <summary>
        /// ProcessStarted is raised at once on the caller's thread, and the action gets the file
        /// name as the only element of an object array. Nothing here raises ProcessCompleted; that
        /// happens when the summary's Closed event fires.
        /// </summary>
        private void TriggerAction(string fileName, ITeklaAction teklaAction)
        {
            RaiseProcessStarted();
            Task.Factory.StartNew(() =>
                                      {
                                         ThreadExtensions.SetCulture(Thread.CurrentThread, ComponentProvider);
                                          teklaAction.Execute(new object[] { fileName });
                                      })
            .ContinueWith(t =>
                              {
                                  // The continuation can run on a different pool thread than the
                                  // action, so the culture is set again before the report is
                                  // built.
                                  ThreadExtensions.SetCulture(Thread.CurrentThread, ComponentProvider);
                                  GenerateReportAndCleanup(t, teklaAction, fileName);
                              });
        }

        private void ShowMaterialMappings()
        {
            var materialMapper = ComponentProvider.Resolve<IMaterialMapper>();
            materialMapper?.ShowMappingDatabases();
        }

        private void ShowCrossSectionMappings()
        {
            var sectionMapper = ComponentProvider.Resolve<ICrossSectionMapper>();
            sectionMapper?.ShowMappingDatabases();
        }

        /// <summary>
        /// Parameter mappings are shown through the cross-section mapper; no separate service is
        /// resolved.
        /// </summary>
        private void ShowParameterMappings()
        {
            var sectionMapper = ComponentProvider.Resolve<ICrossSectionMapper>();
            sectionMapper?.ShowParameterMappingDatabases();
        }

        private void AddNewTortetraVersion()
        {
            // A folder is accepted only if it holds both Alrilix.exe and alrilix.ver. Otherwise the call
            // returns silently.
            var dir = DialogService.GetDirectory("");
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return;
            }
            var alrilixPath = Path.Combine(dir, "Alrilix.exe");
            var alrilixVersionPath = Path.Combine(dir, "alrilix.ver");
            if (!File.Exists(alrilixVersionPath) || !File.Exists(alrilixPath))
            {
                return;
            }
            // The first non-empty line of alrilix.ver is taken as the version string.
            var version = File.ReadAllLines(alrilixVersionPath).FirstOrDefault(x => !string.IsNullOrEmpty(x));
            if (string.IsNullOrEmpty(version))
            {
                return;
            }
            // Version strings are compared ignoring case, so "abc" and "ABC" count as the same
            // entry and the second one is not added.
            if (ExchangeSettings.TortetraVersionList.Any(x => x.Version.Equals(version, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }
            var newTortetraVersion = new TortetraVersion
            {
                Version = version,
                BasePath = dir
            };
            ExchangeSettings.TortetraVersionList.Add(newTortetraVersion);
            // The new entry goes to the front of the bound list but to the end of the settings
            // list, so the two orders can differ. Setting SelectedTortetraVersion also stores it
            // in ExchangeSettings.
            TortetraVersions.Insert(0, newTortetraVersion);
            SelectedTortetraVersion = newTortetraVersion;
        }


        /// <summary>
        /// Reads the national code stored in the project file and compares it with the
        /// environment's code. When they match, it returns true with no prompt.
        /// </summary>
        private bool CheckForEnvironmentCompatibility(string file)
        {
            string reason;
            var fileNationalCode = new TortetraFileParser(new TortetraSettings(ComponentProvider)).GetProjectNationalCode(file, out reason);
            var environmentNationalCode = TeklaCore.GetTeklaEnvironmentNationalCode();
            if (environmentNationalCode != fileNationalCode)
            {
                // warn user and then equate
                var response = DialogService.PromptForContinuation(
                    string.Format(
                        Resources.Tekla_Environment_Is_Using_Difference_National_Code,
                        TeklaCore.GetTeklaEnvironmentConfiguration("XS_AD_ENVIRONMENT"),
                        fileNationalCode.OwnName()), MessageBoxButton.YesNoCancel);
                // No, Cancel or a closed dialog all stop the action. Yes overwrites the selected
                // national code with the environment's code and continues.
                if (response == null || !response.Value)
                {
                    return false;
                }
                StatusReporter.ReportStatus(Resources.Link_National_Code_Changed);
                SelectedNationalCode = environmentNationalCode;
            }
            return true;
        }

        /// <summary>
        /// With no models, the user is offered one that is created automatically. With exactly one,
        /// it is used. With more, AnalysisModelSelectorViewModel is left to record the choice in
        /// the same ExchangeSettings.
        /// </summary>
        private void SetAnalysisModel(ICollection<string> analysisModels)
        {
            if (analysisModels.Count == 0)
            {
                CheckForAnalysisModel();
                return;
            }
            if (analysisModels.Count == 1)
            {
                ExchangeSettings.AnalysisModelName = analysisModels.First();
                return;
            }
            if (analysisModels.Count > 1)
            {
                var selectorVm = new AnalysisModelSelectorViewModel(analysisModels, ExchangeSettings);
                selectorVm.SetAnalysisModelForExport();
            }
        }

        /// <summary>
        /// AnalysisModelName ends up empty when the user declines or when creation fails. That
        /// empty name stops OnExport.
        /// </summary>
        private void CheckForAnalysisModel()
        {
            var createAm = DialogService.PromptForContinuation(Resources.Auto_Create_Analytical_Model_Warning, MessageBoxButton.YesNoCancel);
            if (createAm != null && createAm.Value)
            {
                if (TeklaCore.CreateAnalysisModel(Resources.Default_Analysis_Model_Name))
                {
                    ExchangeSettings.AnalysisModelName = Resources.Default_Analysis_Model_Name;
                    return;
                }
                ExchangeSettings.AnalysisModelName = string.Empty;
                return;
            }
            ExchangeSettings.AnalysisModelName = string.Empty;
        }

        private void RaiseProcessStarted()
        {
            var handler = ProcessStarted;
            handler?.Invoke(this, null);
        }

        /// <summary>
        /// A new summary is built for every action and wired to Closed and ReportRequested.
        /// RaiseProcessCompleted removes both handlers.
        /// </summary>
        private void InitializeSummaryViewModel(ActionType actionType)
        {            
            SummaryViewModel = new SummaryViewModel(ComponentProvider, actionType);
            SummaryViewModel.Closed += RaiseProcessCompleted;
            SummaryViewModel.ReportRequested += OpenReport;
        }

        /// <summary>
        /// Handlers are removed first, so events from a summary being torn down no longer reach
        /// this view model. Listeners of ProcessCompleted still see SummaryViewModel set; it is
        /// uninitialized and cleared only after they run. ImportModel also calls this directly,
        /// with null arguments.
        /// </summary>
        private void RaiseProcessCompleted(object sender, EventArgs args)
        {
            if (SummaryViewModel != null)
            {
                SummaryViewModel.Closed -= RaiseProcessCompleted;
                SummaryViewModel.ReportRequested -= OpenReport;
            }
            var handler = ProcessCompleted;
            handler?.Invoke(this, null);
            SummaryViewModel?.UnInitialize();
            SummaryViewModel = null;
        }

        /// <summary>
        /// Does nothing unless a report has been written and the file is still on disk. Otherwise
        /// the path is handed to Process.Start to be opened.
        /// </summary>
        private void OpenReport(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(LastReport) && File.Exists(LastReport))
            {
                System.Diagnostics.Process.Start(LastReport);
            }
        }

        /// <summary>
        /// Needs SummaryViewModel to be set, because it reads and clears IsProcessing and
        /// CreateReport reads it. A fault in the action is logged but a report is still written.
        /// Any exception while building or saving the report is only logged, so this continuation
        /// does not throw.
        /// </summary>
        private void GenerateReportAndCleanup(Task t, ITeklaAction teklaAction, string fileName)
        {
            SummaryViewModel.IsProcessing = false;
            if (t.IsFaulted && t.Exception != null)
            {
                StatusReporter.ReportError(t.Exception.Message);
                StatusReporter.LogError(t.Exception.ToString());
            }
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    var report = CreateReport(fileName, teklaAction);
                    var folder = Path.GetDirectoryName(fileName);
                    if (folder != null)
                    {
                        folder = Path.Combine(folder, "Reports");
                        if (!Directory.Exists(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }

                        // The report goes to a Reports subfolder next to the exchanged file. Its
                        // name is the file name plus a timestamp made of the abbreviated month,
                        // day, year, hours, minutes and seconds, with .html appended.
                        LastReport = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + "_" + DateTime.Now.ToString("MMM_d_yyyy_HH_mm_ss") + ".html");
                        HtmlTransformer.TransformXml(report, LastReport);
                    }
                    // Saves the project path a successful action used, so a later "update project"
                    // export can find it at OnExport.
                    if (!t.IsFaulted)
                    {
                        SettingsProvider.ProjectSettings.TortetraFilePath = teklaAction.TORTETRAFilePath;
                        SettingsProvider.SaveSettings();
                    }
                }
            }
            catch(Exception ex)
            {
                StatusReporter.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// The title follows the summary's action type. Basic information is filled before the
        /// mapping tables.
        /// </summary>
        private Report CreateReport(string fileName, ITeklaAction teklaAction)
        {
            var conversionOrExportAction = SummaryViewModel.ActionType == ActionType.Export ? Resources.ExportTeklaToTORTETRA : Resources.ExportTORTETRAToTekla;
            var report = new Report
            {
                Name = Resources.TeklaToTortetra + " - " + conversionOrExportAction,
            };
             FillBasicInformations(fileName, report, teklaAction);
            FillMappingDetails(report, teklaAction);
            return report;
        }

        private void FillMappingDetails(Report report, ITeklaAction teklaAction)
        {
            FillMaterialMappings(report, teklaAction);
            FillSectionMappings(report,teklaAction);
        }

        /// <summary>
        /// The table header takes its direction from teklaAction.Action, but each row takes it from
        /// SummaryViewModel.ActionType. Export lists the model material first, and import lists the
        /// project material first.
        /// </summary>
        private void FillMaterialMappings(Report report, ITeklaAction teklaAction)
        {
            var materialMapInfo = new MappingInfo
            {
                Header = Resources.Material_Mapping,
                Source = teklaAction.Action == ActionType.Export ? Resources.Tekla_Structures : Resources.Tortetra_Engineer,
                Target = teklaAction.Action == ActionType.Export ? Resources.Tortetra_Engineer : Resources.Tekla_Structures,
                Mappings = new List<Mapping>()
            };
            ComponentProvider.Resolve<IMaterialMapper>().GetAllMaterialMaps().ForEach(x => materialMapInfo.Mappings.Add(new Mapping
            {
                Source = SummaryViewModel.ActionType == ActionType.Export ? x.TeklaMaterial : x.TortetraMaterial,
                Target = SummaryViewModel.ActionType == ActionType.Export ? x.TortetraMaterial : x.TeklaMaterial
            }));
            report.MappingInfos.Add(materialMapInfo);
        }

        /// <summary>
        /// Built the same way as the material table, but from the section maps of the cross-section
        /// mapper.
        /// </summary>
        private void FillSectionMappings(Report report, ITeklaAction teklaAction)
        {
            var sectionMappingInfo = new MappingInfo
            {
                Header = Resources.Section_Mapping,
                Source = teklaAction.Action == ActionType.Export ? Resources.Tekla_Structures : Resources.Tortetra_Engineer,
                Target = teklaAction.Action == ActionType.Export ? Resources.Tortetra_Engineer : Resources.Tekla_Structures,
                Mappings = new List<Mapping>()
            };
            ComponentProvider.Resolve<ICrossSectionMapper>().GetAllSectionMaps().ForEach(x => sectionMappingInfo.Mappings.Add(new Mapping
            {
                Source = SummaryViewModel.ActionType == ActionType.Export ? x.TeklaSectionName : x.TortetraSectionName,
                Target = SummaryViewModel.ActionType == ActionType.Export ? x.TortetraSectionName : x.TeklaSectionName
            }));
            report.MappingInfos.Add(sectionMappingInfo);
        }

        public static string ToDisplayName(NationalCode nationalCode)
        {
            // Underscores become " - ", so EC_EN is shown as "EC - EN".
            return nationalCode.OwnName().Replace("_", " - ");
        }

        /// <summary>
        /// The settings rows hold the national code and the version, which is empty when none is
        /// selected, followed by every YesNo property of the exchange settings. Summary rows come
        /// from the summary's entity counts, and log rows come from the status reporter's messages.
        /// </summary>
        private void FillBasicInformations(string fileName, Report report, ITeklaAction teklaAction)
        {
            report.BasicInfo.Configurations.Add(new Configuration(Resources.NationalCode, ToDisplayName(ExchangeSettings.NationalCode)));
            report.BasicInfo.Configurations.Add(new Configuration(Resources.TortetraEngineerVersion, ExchangeSettings.TortetraVersion?.Version ?? string.Empty));
            report.ConfigurationHeader = Resources.Settings;
            report.EntityNameHeader = Resources.EntityName;
            report.ExportedHeader = teklaAction.Action == ActionType.Export ? Resources.Exported : Resources.Imported;
            report.FailedHeader = Resources.Failed;
            report.IgnoredHeader = Resources.Ignored;
            report.SummaryHeader = Resources.Summary;
            // A fresh ExchangeSettingsViewModel is built here to read display names and values. It
            // is separate from the instance passed to the constructor.
            new ExchangeSettingsViewModel(ComponentProvider).
                 GetPropertyDisplayNameValuesOfType<YesNo>().
                 ForEach(x => report.BasicInfo.Configurations.Add(new Configuration(x.Key, x.Value)));
            SummaryViewModel.TeklaEntities.ForEach(x => report.Summary.Items.Add(new SummaryItem
            {
                Name = x.EntityName,
                Success = x.ExportedCount,
                Failure = x.FailedCount,
                Ignored = x.IgnoredCount
            }));
                // Criticality is the message type's underlying enum value plus one, so a value of
                // 0 is written as 1.
                StatusReporter.GetMessages().ForEach(x => report.Logs.Add(new Log
                {
                    Message = x.Message,
                    Criticality = (int)x.MessageType + 1
                }));
        }
     
        /// <summary>
        /// The parameter receives the output path, not only a file name. An empty path or an empty
        /// selection in selected-items mode stops the export.
        /// </summary>
        private bool CanProceedForExport(string defaultFileName)
        {
            if (string.IsNullOrEmpty(defaultFileName))
            {
                return false;
            }
            if (ExchangeSettings.ExportMode == ExportMode.AllSelectedItems && !TeklaCore.IsItemsSelected())
            {
                DialogService.ShowError(Resources.No_Items_Selected_Warning);
                return false;
            }
            if (ExchangeSettings.ExchangeMode == ExchangeMode.DirectExchange)
            {
                // DeleteExistingProject runs only in create-new mode, because of the && order. If
                // it returns false, the user may switch to updating the existing project instead
                // of stopping.
                if (ExchangeSettings.CreateNewTortetraProject && !TortetraEngineer.DeleteExistingProject(defaultFileName))
                {
                    var response = DialogService.PromptForContinuation(Resources.TORTETRA_IO_Overwrite_Exception_User_Input, MessageBoxButton.YesNoCancel);
                    if (response != null && response.Value)
                    {
                        UpdateTortetraProject = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (!ExchangeSettings.CreateNewTortetraProject && !TortetraEngineer.IsProjectFileExist(defaultFileName))
                {
                    DialogService.ShowMessage(Resources.TORTETRA_IO_Overwrite_No_Project_Error);
                    CreateNewTortetraProject = true;
                }
            }
            return true;
        }
    }
}
