/*
 * Tests the application layer of the CAD link: settings saved and read back, settings that fall
 * back to defaults on a missing or broken file, the status reporter's message kinds, the
 * bootstrapper's registrations and the command that adds a program version. Each test instance
 * makes a unique temporary folder and points Locations.BasePath and the host model's path into it.
 * Dispose clears BasePath and deletes the folder. The "Locations" collection runs these tests one
 * at a time alongside the other classes that change the static BasePath. Services reach the code
 * under test through Components, a dictionary keyed by type, so each test registers only what it
 * needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralnelix.Tek.Application.BootStrap;
using Ralnelix.Tek.Application.Services;
using Ralnelix.Tek.Application.Settings;
using Ralnelix.Tek.Application.ViewModel;
using Ralnelix.Tek.Core.Services;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;
using Xunit;

namespace Ralnelix.Tek.Tests
{
    /// <summary>
    /// A fact that needs WPF itself (PresentationFramework's Application, windows, views), which
    /// Mono lacks; the test-only shim holds only the types that the service interfaces name.
    /// </summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        /// <summary>
        /// When the WPF Window type can't be loaded, the fact is reported as skipped instead of
        /// failing when it runs.
        /// </summary>
        public WpfFactAttribute()
        {
            // The assembly-qualified name makes Type.GetType look in PresentationFramework itself.
            // This overload returns null instead of throwing when the type can't be loaded.
            if (Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") == null)
                Skip = "needs WPF (PresentationFramework), which Mono lacks";
        }
    }

    [Collection("Locations")]
    public class ApplicationTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each test instance gets a folder
        /// of its own.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tek-app-tests-" + Guid.NewGuid().ToString("N"));
        private readonly Components _provider = new Components();

        public ApplicationTests()
        {
            // Set before anything else, so every path the services derive from Locations falls
            // under the temporary folder.
            Locations.BasePath = _folder;
            // Creates the model folder with the subfolder named by the Tortetra_Engineer resource
            // already in place.
            Directory.CreateDirectory(Path.Combine(_folder, "Model", Ralnelix.Tek.Resources.Resources.Tortetra_Engineer));
            // Points the host model's path at the temporary Model folder through the info object
            // of a new Model.
            new Tekla.Structures.Model.Model().GetInfo().ModelPath = Path.Combine(_folder, "Model");
            // TeklaCore is built over the same provider it is registered in, so it resolves the
            // services the tests add later.
            _provider.Items[typeof(ITeklaCore)] = new TeklaCore(_provider);
        }

        public void Dispose()
        {
            // Cleared before the delete so no later test resolves paths into a folder that no
            // longer exists.
            Locations.BasePath = null;
            // Deletes recursively, so the settings and version files the tests wrote go with the
            // folder.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SettingsAreSavedUnderLocationsAndReadBackByANewProvider()
        {
            var provider = new SettingsProvider(_provider);
            provider.ExchangeSettings.IgnoreWalls = true;
            provider.ExchangeSettings.TortetraVersionList.Add(new TortetraVersion { Version = "21.1", BasePath = "/opt/alrilix" });
            provider.ProjectSettings.TortetraFilePath = "/projects/a.alrilix";
            // Writes the settings to disk under the current Locations base.
            provider.SaveSettings();

            // The expected file lies at User/Settings.xml under the base path.
            Assert.True(File.Exists(Path.Combine(_folder, "User", "Settings.xml")));
            // A second provider has to read the values from the file, because it shares no state
            // with the first.
            var again = new SettingsProvider(_provider);
            Assert.True(again.ExchangeSettings.IgnoreWalls);
            Assert.Equal("/opt/alrilix", again.ExchangeSettings.TortetraVersionList.Single().BasePath);
            Assert.Equal("/projects/a.alrilix", again.ProjectSettings.TortetraFilePath);
        }

        /// <summary>
        /// Records only the messages passed to ReportError; every other member does nothing or
        /// returns an empty value.
        /// </summary>
        private class Reporter : IStatusReporterService
        {
            public readonly List<string> Errors = new List<string>();
            public System.Windows.FrameworkElement StatusReporterViewElement => null;
            public IEnumerable<LogMessage> GetMessages() => Enumerable.Empty<LogMessage>();
            public void ReportStatus(string statusMessage) { }
            public void ReportWarning(string statusMessage) { }
            public void ReportError(string statusMessage) => Errors.Add(statusMessage);
            public void LogStatus(string statusMessage) { }
            public void LogError(string statusMessage) { }
            public void Clear() { }
        }

        [Fact]
        public void SettingsFallBackToDefaultsOnAMissingOrBrokenFile()
        {
            var reporter = new Reporter();
            // Registered before any provider is built, so the broken-file error below lands in
            // Errors.
            _provider.Items[typeof(IStatusReporterService)] = reporter;
            // No settings file exists yet, so the defaults are expected.
            var settings = new SettingsProvider(_provider).ExchangeSettings;
            Assert.False(settings.IgnoreWalls);
            Assert.Empty(settings.TortetraVersionList);

            // Writes XML cut off mid-tag, which can't be parsed.
            File.WriteAllText(Path.Combine(Locations.GetLocalAppDataBasePath(), "Settings.xml"), "<ExchangeSettings><IgnoreWalls>true</IgnoreWalls><Ignore");
            settings = new SettingsProvider(_provider).ExchangeSettings;
            // The true value in the broken file must not leak through; the defaults come back
            // instead.
            Assert.False(settings.IgnoreWalls);
            Assert.Empty(settings.TortetraVersionList);
            // Single counts errors from both steps, so the missing file reports nothing and the
            // broken file reports exactly one error.
            Assert.Single(reporter.Errors);
        }

        [WpfFact]
        public void StatusReporterKeepsMessagesByKindAndClears()
        {
            // The real service is used here, which is why this test needs WPF.
            var reporter = new StatusReporterService();
            reporter.ReportStatus("read");
            reporter.ReportWarning("odd");
            reporter.ReportError("failed");
            // LogError adds nothing to GetMessages; only the three Report calls appear, in the
            // order they were made.
            reporter.LogError("only in the log");

            Assert.Equal(new[] { MessageType.StatusMessage, MessageType.WarningMessage, MessageType.ErrorMessage },
                reporter.GetMessages().Select(m => m.MessageType));
            reporter.Clear();
            // Clear empties the messages that GetMessages returns.
            Assert.Empty(reporter.GetMessages());
        }

        [Fact]
        public void BootStrapperResolvesTheRealServices()
        {
            var componentProvider = BootStrapper.RegisterInstances();

            Assert.IsType<TeklaCore>(componentProvider.Resolve<ITeklaCore>());
            Assert.IsType<SettingsProvider>(componentProvider.Resolve<ISettingsProvider>());
            Assert.IsType<StatusReporterService>(componentProvider.Resolve<IStatusReporterService>());
            // The mapper is checked by its type name only.
            Assert.Equal("CrossSectionMapper", componentProvider.Resolve<ICrossSectionMapper>().GetType().Name);
            // Two resolves must return the same object, so INotificationService is registered as a
            // single shared instance.
            Assert.Same(componentProvider.Resolve<INotificationService>(), componentProvider.Resolve<INotificationService>());
        }

        /// <summary>
        /// GetDirectory returns whatever folder the test puts in Directory; every other prompt
        /// returns null or false.
        /// </summary>
        private class Dialogs : IDialogService
        {
            public string Directory;
            public string GetFileToOpen(string fileName = "") => null;
            public string GetFileToSave(string fileName) => null;
            public string GetDirectory(string defaultDirectory) => Directory;
            public void ShowMessage(string message) { }
            public void ShowWarning(string message) { }
            public void ShowError(string message) { }
            public bool? PromptForContinuation(string message, System.Windows.MessageBoxButton messageBoxButton = System.Windows.MessageBoxButton.YesNoCancel) => null;
            public bool PromptForContinuationNoCancellation(string message) => false;
        }

        [Fact]
        public void AddVersionTakesAFolderWithTheProgramAndItsVersionFileOnce()
        {
            var settings = new SettingsProvider(_provider);
            var dialogs = new Dialogs { Directory = Path.Combine(_folder, "Program") };
            // Both are registered before the view models are built from the provider.
            _provider.Items[typeof(ISettingsProvider)] = settings;
            _provider.Items[typeof(IDialogService)] = dialogs;
            var viewModel = new MainViewModel(_provider, new ExchangeSettingsViewModel(_provider));
            Directory.CreateDirectory(dialogs.Directory);
            // An empty Alrilix.exe is enough for the program file to be present.
            File.WriteAllText(Path.Combine(dialogs.Directory, "Alrilix.exe"), "");

            // The program alone is not enough: with no version file in the folder, nothing is
            // added.
            viewModel.AddTortetraVersionCommand.Execute(null);
            Assert.Empty(settings.ExchangeSettings.TortetraVersionList);

            // The version file has an empty first line and the version on the second, and "22.0.1"
            // is what must be read.
            File.WriteAllLines(Path.Combine(dialogs.Directory, "alrilix.ver"), new[] { "", "22.0.1" });
            viewModel.AddTortetraVersionCommand.Execute(null);
            // Running the command again on the same folder must not add a second entry.
            viewModel.AddTortetraVersionCommand.Execute(null);

            // Single shows that the repeated add was ignored.
            var version = Assert.Single(settings.ExchangeSettings.TortetraVersionList);
            Assert.Equal("22.0.1", version.Version);
            Assert.Equal(dialogs.Directory, version.BasePath);
            // The newly added version also becomes the selected one.
            Assert.Same(version, viewModel.SelectedTortetraVersion);
        }
    }
}
