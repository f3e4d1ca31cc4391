/*
 * Main drives one round trip with the connector, and every step waits on the one before it. It
 * waits for the ready marker, starts the application, and answers its first message. Then it waits
 * for a queued command and answers it. Each wait goes through WaitFor, and any timeout returns 1
 * from inside the using block, so the host is still disposed. Log events below Info are dropped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Models.Commands;

namespace ThirdPartyHost
{
    /// <summary>
    /// Does the host's part: starts the connector (beside this program), waits until it is ready,
    /// starts an outside application through it, prints what arrives on both channels, answers the
    /// application's registration and its command, and stops the connector.
    /// Usage: ThirdPartyHost.exe [temp folder] [application exe]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var here = AppDomain.CurrentDomain.BaseDirectory;
            var tempFolder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ThirdPartyHost");
            var applicationExe = args.Length > 1 ? args[1] : Path.Combine(here, "ThirdPartyApp.exe");
            Directory.CreateDirectory(tempFolder);

            var eventService = new EventService();
            eventService.Subscribe<LogEvent>(e => { if (e.Severity >= LogEvent.Level.Info) Console.WriteLine($"[{e.Severity}] {e.Message}"); });

            using (var host = ThirdPartyServices.CreateTortetraEngineerThirdPartyService(eventService))
            {
                var context = host.Initialize(ThirdPartyServices.CreateSettings(tempFolder, here));
                // The marker is looked for in the parent folder of the read folder, not inside it.
                var marker = Path.Combine(Path.GetDirectoryName(context.ApiConfiguration.ReadFolder), "MarkerFile.txt");
                if (!WaitFor(() => File.Exists(marker), 30))
                {
                    Console.WriteLine("The connector did not report ready.");
                    return 1;
                }
                Console.WriteLine("Connector ready, process " + host.ThirdPartyConnectorProcess?.Id);

                if (!host.StartExternalApp(new ExternalAppConfig("ThirdPartyApp", applicationExe)))
                    return 1;

                IApiMessage message = null;
                // The condition assigns message as a side effect, and GetNextMessage runs only
                // after HasPendingMessages is true. A null result keeps the polling going.
                if (!WaitFor(() => host.HasPendingMessages() && (message = host.GetNextMessage()) != null, 30))
                {
                    Console.WriteLine("No message from the application.");
                    return 1;
                }
                Console.WriteLine("Message: " + message);
                host.SendResponse(message);

                if (!WaitFor(host.HasPendingRequests, 30))
                {
                    Console.WriteLine("No command from the application.");
                    return 1;
                }
                // Dequeued only after HasPendingRequests reported true within the wait.
                var command = host.TryDequeue();
                Console.WriteLine($"Command: {command.Api.Identification.Type} ({command.Api.Identification.Id}) from {command.ThirdPartyId}");
                // The response reuses the command's Api, is marked Finished and is addressed to
                // the sender's ThirdPartyId.
                host.Execute(new ApiEndPointResponse(command.ThirdPartyId, new ApiResponse(command.Api, ApiMessageStatus.Finished)));
                // Lets the response reach the application before the connector is stopped.
                Thread.Sleep(1000);
            }
            // Printed only after the using block has disposed the host.
            Console.WriteLine("Connector stopped.");
            return 0;
        }

        /// <summary>
        /// The condition is checked before each 100 ms sleep, so an already-true condition returns
        /// at once. With 30 seconds that makes roughly 300 checks before false is returned.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int seconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(seconds))
            {
                if (condition())
                    return true;
                Thread.Sleep(100);
            }
            return false;
        }
    }
}
