using System;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Ralnelix.Tek.Application.BootStrap;
using Ralnelix.Tek.Application.View;
using Ralnelix.Tek.Application.ViewModel;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;

// Shown in the main window's Version row (TortetraExchangeViewModel.Version).
[assembly: System.Reflection.AssemblyFileVersion("1.0.0.0")]

namespace Ralnelix.Tek.Application
{
    /// <summary>
    /// The CAD link's start, run beside the CAD host: registers the services, sets the chosen
    /// language, shows the main window on TortetraExchangeViewModel and docks it into the host.
    /// </summary>
    internal class App : System.Windows.Application
    {
        [STAThread]
        public static void Main()
        {
            var componentProvider = BootStrapper.RegisterInstances();
            Thread.CurrentThread.SetCulture(componentProvider);

            var viewModel = new TortetraExchangeViewModel();
            var window = new MainWindow { DataContext = viewModel };
            window.SourceInitialized += (sender, args) =>
                componentProvider.Resolve<ITeklaCore>().AttachToMainWindow(window.Title, new WindowInteropHelper(window).Handle);
            window.Loaded += (sender, args) => viewModel.Initialize();
            window.Closing += (sender, args) => viewModel.UnInitialize();
            window.Closed += (sender, args) => BootStrapper.Cleanup();

            new App().Run(window);
        }
    }
}
