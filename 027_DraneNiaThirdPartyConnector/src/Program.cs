using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation;
using DraneNia.ThirdParty.Business.Implementation.Models;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.ThirdPartyConnector
{
    /// <summary>
    /// The connector program, started by the host's end point with the path of its settings file.
    /// It runs until the host kills it, or until it sees the host is gone and ends itself.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var constants = new ThirdPartyConstants();
            var eventService = new EventService();
            LogToFile(eventService, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, constants.ThirdPartyLoggingConfigFile));

            if (new AppSettingsService().IsEnabled(constants.ThirdPartyConnectorAppSettingsLaunchDebugger))
                Debugger.Launch();

            if (args.Length != 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine($"Usage: {constants.ThirdPartyConnectorExeFileName} \"<settings json file>\"");
                return -1;
            }

            var settings = new JsonService().ReadJson<ApiCommunicatorSettings>(args[0]);
            using (var runner = ThirdPartyServices.CreateThirdPartyConnectorRunner(eventService))
                return runner.RunAsync(settings, () => new TaskCompletionSource<object>().Task).GetAwaiter().GetResult();
        }

        /// <summary>
        /// With a logging configuration beside the program, log events go to its file.
        /// </summary>
        private static void LogToFile(IEventService eventService, string configFile)
        {
            if (!File.Exists(configFile))
                return;
            var config = new JsonService().ReadJson<ExternalAppLoggingConfig>(configFile);
            if (!config.IsEnabled)
                return;
            var logFile = Path.Combine(Path.GetDirectoryName(configFile), config.LogFilePath);
            var sync = new object();
            eventService.Subscribe<LogEvent>(logEvent =>
            {
                if (!config.ShouldLog(logEvent.Severity))
                    return;
                lock (sync)
                    File.AppendAllText(logFile, config.FormatLogEvent(logEvent) + Environment.NewLine);
            });
        }
    }
}
