/*
 * Persists two XML settings objects and a few registry strings. Exchange settings live in
 * Settings.xml under the local app-data folder; they are read once on first access and then kept
 * in memory, so edits to that object are written back by SaveSettings. Project settings live in
 * Settings.xml inside a resource-named folder of the current model; the path is recomputed on
 * every read and the parsed object is cached per path. Registry values sit under a fixed subkey of
 * HKEY_CURRENT_USER. Failures reading or writing the XML files are reported and logged through the
 * status reporter instead of being thrown.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Resources;
using Ralnelix.Tek.Utilities;
using Microsoft.Win32;
using log4net;

namespace Ralnelix.Tek.Application.Settings {
    public class SettingsProvider : ISettingsProvider {

        public SettingsProvider(IComponentProvider componentProvider) {
            ComponentProvider = componentProvider;
        }



        public IComponentProvider ComponentProvider { get; set; }

        /// <summary>
        /// Resolved anew from the provider on each access rather than stored.
        /// </summary>
        public IStatusReporterService StatusReporterService => ComponentProvider?.Resolve<IStatusReporterService>();

        /// <summary>
        /// Loaded lazily: the first access reads the file, and later accesses return that same
        /// instance.
        /// </summary>
        public ExchangeSettings ExchangeSettings => _exchangeSettings ?? (_exchangeSettings = GetSettingsFromFile());

        private ExchangeSettings _exchangeSettings;
        private string _projectSettingsFile;
        private ProjectSettings _projectSettings;

        public ProjectSettings ProjectSettings {
            get {
                // The model path is fetched on every access, so opening another model switches to
                // that model's file; the per-path cache avoids re-parsing when the model stays the
                // same.
                var file = Path.Combine(GetModelPath(), "Settings.xml");
                return ParseProjectSettingsFile(file);
            }
        }



        /// <summary>
        /// Should be called like this: CompanyNameApplicationNameRegSubKeyName
        /// </summary>
        private string _softwareRalnelixTeklascia = @"SOFTWARE\RALNELIX\TeklaTORTETRA";


        /// <summary>
        /// The app-wide file is written first, then the model's. Each write catches its own errors,
        /// so a failure in the first does not stop the second.
        /// </summary>
        public void SaveSettings() {
            WriteSettings();
            WriteProjectSettings(Path.Combine(GetModelPath(), "Settings.xml"));
        }

        /// <summary>
        /// The key is opened writable once it is known to exist, and the value is stored as a
        /// registry string.
        /// </summary>
        public void SaveToRegistry(string name, string value) {
            CreateRegistryIfNotExist();
            var key = Registry.CurrentUser.OpenSubKey(_softwareRalnelixTeklascia, true);
            key?.SetValue(name, value);
        }

        public string GetFromRegistry(string name) {
            CreateRegistryIfNotExist();
            var key = Registry.CurrentUser.OpenSubKey(_softwareRalnelixTeklascia);
            var value = key?.GetValue(name);
            // A missing key or value reads as an empty string, while a value that is not a string,
            // such as a DWORD, reads as null.
            if (value == null) return "";
            return value as string;
        }

        private void WriteSettings() {
            var localPath = Locations.GetLocalAppDataBasePath();
            var file = Path.Combine(localPath, "Settings.xml");
            try {
                var exchangeSettings = ExchangeSettings;
                if (File.Exists(file)) {
                    // Clearing the attributes lets Delete succeed on a read-only file. Deleting
                    // means the new file is written from empty, so no old bytes are left past its
                    // end.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                var serializer = new XmlSerializer(typeof(ExchangeSettings));
                using (var writer = new StreamWriter(new FileStream(file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))) {
                    // ExchangeSettings is loaded before the old file is deleted, so it is never
                    // null here.
                    serializer.Serialize(writer, exchangeSettings);
                }
            } catch (Exception exception) {
                StatusReporterService.ReportError(exception.Message);
                StatusReporterService.LogError(exception.ToString());
            }
        }

        private void WriteProjectSettings(string file) {
            var dir = Path.GetDirectoryName(file);
            // Nothing is written unless the model's settings folder already exists; this method
            // never creates it.
            if (dir != null && Directory.Exists(dir)) {
                try {
                    // Read before the delete, because the getter may parse this very file when it
                    // is not yet cached.
                    var projectSettings = ProjectSettings;

                    if (File.Exists(file)) {
                        File.SetAttributes(file, FileAttributes.Normal);
                        File.Delete(file);
                    }

                    var serializer = new XmlSerializer(typeof(ProjectSettings));
                    using (
                        var writer = new StreamWriter(new FileStream(file, System.IO.FileMode.OpenOrCreate,
                            System.IO.FileAccess.ReadWrite))) {
                        serializer.Serialize(writer, projectSettings);
                    }
                } catch (Exception exception) {
                    StatusReporterService.ReportError(exception.Message);
                    StatusReporterService.LogError(exception.ToString());
                }
            }

        }

        private string GetModelPath() {
            return Path.Combine(ComponentProvider.Resolve<ITeklaCore>().GetCurrentModelPath(), Resources.Resources.Tortetra_Engineer);
        }

        private ExchangeSettings GetSettingsFromFile() {
            var commonFolder = Locations.GetLocalAppDataBasePath();
            var file = Path.Combine(commonFolder, "Settings.xml");

            // Starts from defaults, so a missing file and a failed parse both yield a fresh
            // ExchangeSettings rather than null.
            var settings = new ExchangeSettings();
            if (File.Exists(file)) {
                try {
                    using (var reader = new StreamReader(file)) {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(ExchangeSettings));
                        settings = (ExchangeSettings)xmlSerializer.Deserialize(reader);
                    }
                } catch (Exception exception) {
                    StatusReporterService.ReportError(exception.Message);
                    StatusReporterService.LogError(exception.ToString());
                }
            } else {
                settings = new ExchangeSettings();
            }

            return settings;
        }

        private ProjectSettings ParseProjectSettingsFile(string file) {
            // The cache is used only when the path string matches exactly, case included; a file
            // changed on disk after caching is not reread.
            if (_projectSettingsFile != null && _projectSettingsFile.Equals(file)) return _projectSettings;
            // The path is recorded before parsing, so a file that fails to parse is not retried
            // for the same path; the defaults are cached instead.
            _projectSettingsFile = file;
            _projectSettings = new ProjectSettings();
            if (File.Exists(file)) {
                try {
                    using (var reader = new StreamReader(file)) {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(ProjectSettings));
                        _projectSettings = (ProjectSettings)xmlSerializer.Deserialize(reader);
                    }
                } catch (Exception exception) {
                    StatusReporterService.ReportError(exception.Message);
                    StatusReporterService.LogError(exception.ToString());
                }
            } else {
                _projectSettings = new ProjectSettings();
            }

            return _projectSettings;
        }


        private void CreateRegistryIfNotExist() {
            // Opens the subkey read-only, or creates it when absent, then closes the handle at
            // once; callers reopen it with the access they need.
            var key = Registry.CurrentUser.OpenSubKey(_softwareRalnelixTeklascia) ?? Registry.CurrentUser.CreateSubKey(_softwareRalnelixTeklascia) ;
            key?.Close();
        }
    }
}
