/*
 * Acts as the root view model. It builds the settings and main view models, mirrors the main
 * model's run state in IsProcessing, and writes all settings to disk whenever either child raises
 * a property change. It also lists the UI languages found as satellite resource assemblies under
 * the application folder and shows the one saved in the registry. When the user picks another
 * language, it stores that culture name and offers a restart. Services come from the bootstrapper
 * container through IComponentProvider, resolved on each use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Ralnelix.Tek.Application.BootStrap;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using DevExpress.Xpf.Mvvm;

namespace Ralnelix.Tek.Application.ViewModel
{
    public class TortetraExchangeViewModel : BindableBase
    {
        #region Properties

        public IComponentProvider ComponentProvider => BootStrapper.Container.Resolve<IComponentProvider>();
        public IStatusReporterService StatusReporter { get; set; }

        public string[] SupportedLanguages { get; set; }
        public ExchangeSettingsViewModel ExchangeSettingsViewModel { get; }

        public ExchangeSettings ExchangeSettings { get; }

        public MainViewModel MainViewModel { get; }

        public string Version { get; set; }

        private bool _isProcessing;

        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                _isProcessing = value;
                RaisePropertyChanged(() => IsProcessing);
                // The status view is emptied only when a run starts, so the messages of a finished
                // run stay visible.
                if (value) StatusReporter?.Clear();
            }
        }

        private string _selectedLanguage;

        public string SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                _selectedLanguage = value;
                // Any non-null assignment stores the language and prompts for a restart, which is
                // why the constructor sets the backing field directly.
                if (_selectedLanguage != null) Restart();

                RaisePropertyChanged(() => SelectedLanguage);
            }
        }

            #endregion

            #region Constructor

            public TortetraExchangeViewModel()
        {
            StatusReporter = ComponentProvider.Resolve<IStatusReporterService>();
            ExchangeSettings = ComponentProvider.Resolve<ISettingsProvider>()?.ExchangeSettings;
            ExchangeSettingsViewModel = new ExchangeSettingsViewModel(ComponentProvider);
            
            MainViewModel = new MainViewModel(ComponentProvider,ExchangeSettingsViewModel);

            // A run start clears the status view first, through IsProcessing, and then logs the
            // user's configuration.
            MainViewModel.ProcessStarted += (sender, args) =>
            {
                IsProcessing = true;
                ExchangeSettingsViewModel?.LogUserConfiguration();
            };

            MainViewModel.ProcessCompleted += (sender, args) => { IsProcessing = false; };

            // Both children share this handler, so any property change in either one writes the
            // settings files at once.
            MainViewModel.PropertyChanged += MainViewModelOnPropertyChanged;
            ExchangeSettingsViewModel.PropertyChanged += MainViewModelOnPropertyChanged;
            // Version is the assembly file version, or null when the attribute is missing.
            var attribute = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true).FirstOrDefault() as AssemblyFileVersionAttribute;
            Version = attribute?.Version;
            
            SupportedLanguages = GetSupportedLanguages().Select(x =>
            {
                // A display name is the native name cut before any parenthesis, with its first
                // letter upper-cased, so "français (France)" becomes "Français". Cultures of one
                // language, such as en-US and en-GB, yield the same name, and the lookups below
                // pick the first match.
                var split = x.NativeName.Split('(')[0].Trim();
                return split.Substring(0, 1).ToUpperInvariant() + split.Substring(1, split.Length - 1);
            }).ToArray();
            // Written to the field so that construction does not trigger Restart.
            _selectedLanguage = GetCurrentLanguage();
        }

        #endregion

        #region Methods

        public void Initialize()
        {
            // The copy runs on a background task, and the continuation only logs a failure, so it
            // never reaches the caller.
            Task.Factory.StartNew(() =>
            {
                TdxUtilities.CopyTdx(ExchangeSettings?.TortetraVersion?.BasePath ?? "");
            }).ContinueWith(t =>
            {
                if (t.Exception != null) StatusReporter.LogError(t.Exception?.ToString());
            });

            // Raised without an assignment, so the view picks up the current language without
            // calling Restart.
            RaisePropertyChanged(() => SelectedLanguage);
        }

        public void UnInitialize()
        {
            SaveSettings();
        }

        private void MainViewModelOnPropertyChanged(object o, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            SaveSettings();
        }

        private CultureInfo[] GetSupportedLanguages()
        {
            var appDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var cultures = new List<CultureInfo>
            {
                // Always add the fallback language.
                new CultureInfo("en-US")
            };
            if (appDirectory != null)
            {
                
                // Searches the application folder and all its subfolders for satellite resource
                // assemblies. The name of each one's folder is taken as a culture name, so a match
                // in folder de gives culture de; names already listed, compared
                // case-insensitively, are skipped.
                var localizedSubFolders = Directory
                    .EnumerateFiles(appDirectory, "*Resources.resources.dll", SearchOption.AllDirectories)
                    .ToList();
                localizedSubFolders.ForEach(x =>
                {
                    var subFolder = Path.GetDirectoryName(x);
                    var folderName = Path.GetFileNameWithoutExtension(subFolder);
                    if (!string.IsNullOrEmpty(folderName) && !cultures.Any(c => c.Name.Equals(folderName, StringComparison.OrdinalIgnoreCase)))
                        cultures.Add(new CultureInfo(folderName));
                });
            }

            return cultures.ToArray();
        }

        private string GetCurrentLanguage()
        {
            string code = ComponentProvider.Resolve<ISettingsProvider>()?.GetFromRegistry("LanguageKey");
            var displayNameForLanguageCode = GetDisplayNameForLanguageCode(code);
            // A missing or unknown registry value falls back to the first entry, en-US.
            return SupportedLanguages.FirstOrDefault(x => x.Equals(displayNameForLanguageCode,StringComparison.OrdinalIgnoreCase)) ?? SupportedLanguages.First();
        }

        private   void Restart()
        {
            var languageCodeForDisplayName = GetLanguageCodeForDisplayName(_selectedLanguage);
            // A name that matches no culture is ignored and the registry is left untouched.
            if (string.IsNullOrEmpty(languageCodeForDisplayName)) return;
            // The choice is saved before asking, so it applies at the next start even if the user
            // declines the restart now; without a dialog service no restart happens.
            ComponentProvider.Resolve<ISettingsProvider>()?.SaveToRegistry("LanguageKey",languageCodeForDisplayName);
            if (ComponentProvider.Resolve<IDialogService>()?.PromptForContinuationNoCancellation(Resources.Resources.Language_Change_Warning) ?? false) NativeMethods.Restart();
        }

        private string GetLanguageCodeForDisplayName(string language)
        {
            // Compares the name with both the display name and the native name, each cut before
            // any parenthesis. It returns the first matching culture's Name, such as "de", or null
            // when none match.
            return GetSupportedLanguages().FirstOrDefault(x =>  x.DisplayName.Split('(')[0].Trim().Equals(language,StringComparison.OrdinalIgnoreCase) || x.NativeName.Split('(')[0].Trim().Equals(language,StringComparison.OrdinalIgnoreCase))?.Name;
        }

        private string GetDisplayNameForLanguageCode(string languageCode)
        {
            // This is the inverse lookup, from a culture name to its cut native name; an unknown
            // or null code gives null.
            return GetSupportedLanguages().FirstOrDefault(x => x.Name.Equals(languageCode, StringComparison.OrdinalIgnoreCase))?.NativeName.Split('(')[0].Trim();
        }

        
        private void SaveSettings()
        {
            ComponentProvider.Resolve<ISettingsProvider>()?.SaveSettings();
        }

        #endregion
    }
}
