using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;
using Xunit;

namespace DraneNia.ThirdParty.Tests
{
    /// <summary>Host, connector program and stand-in application as separate processes.</summary>
    public sealed class ConnectorTests : TempFolderTests
    {
        private static readonly string BinFolder = Path.GetDirectoryName(new Uri(typeof(ConnectorTests).Assembly.CodeBase).LocalPath);

        [Fact]
        public void HostStartsConnectorAndApplicationAndBothChannelsPassBothWays()
        {
            Process connector;
            using (var host = ThirdPartyServices.CreateTortetraEngineerThirdPartyService(new EventService()))
            {
                var settings = ThirdPartyServices.CreateSettings(temp, BinFolder);
                var context = host.Initialize(settings);
                connector = host.ThirdPartyConnectorProcess;
                // The session folder is the parent of the read folder, and the connector writes
                // its marker file there once it is ready.
                var session = Path.GetDirectoryName(context.ApiConfiguration.ReadFolder);
                Assert.True(WaitFor(() => File.Exists(Path.Combine(session, "MarkerFile.txt"))), "connector ready");
                // The same settings reuse the running connector, while another base folder asks
                // for recreation.
                Assert.False(host.Initialize(settings).IsRecreationNeeded);
                Assert.True(host.Initialize(ThirdPartyServices.CreateSettings(BinFolder, BinFolder)).IsRecreationNeeded);

                // A missing executable gives false.
                Assert.False(host.StartExternalApp(new ExternalAppConfig("App", Path.Combine(temp, "missing.exe"))));
                var id = Guid.NewGuid();
                Assert.True(host.StartExternalApp(new ExternalAppConfig("App", Path.Combine(BinFolder, "ThirdPartyApp.exe")) { ThirdPartyId = id }));
                Assert.True(WaitFor(host.HasPendingMessages), "registration reaches the host");
                var registration = Assert.IsType<RegisterCommand>(host.GetNextMessage());
                Assert.Equal(ApiMessageSource.ThirdPartyApplication, registration.Source);
                Assert.Equal(id, registration.ApplicationIdentifier);

                host.SendResponse(registration);
                // The application's working folder is named after its id in "N" form, which
                // Guid.TryParse reads back. This is how the registration carries the same id.
                var responseFile = Path.Combine(session, "App", id.ToString("N"), "RegisterResponse.json");
                Assert.True(WaitFor(() => File.Exists(responseFile)), "the answer reaches the application");
                // The file can exist before it is fully written, so the test pauses before reading
                // it.
                Thread.Sleep(200);
                var response = new JsonService().ReadJson<RegisterCommand>(responseFile);
                Assert.Equal(ApiMessageStatus.Finished, response.Status);
                Assert.Equal(id, response.ApplicationIdentifier);

                Assert.True(WaitFor(host.HasPendingRequests), "the application's command reaches the host");
                var command = host.TryDequeue();
                Assert.Equal(id, command.ThirdPartyId);
                // The response's source is the command itself, and the application matches the
                // answer by that command's identification id.
                host.Execute(new ApiEndPointResponse(id, new ApiResponse(command.Api, ApiMessageStatus.Finished)));
                var commandResponseFile = Path.Combine(Path.GetDirectoryName(responseFile), "CommandResponse.json");
                Assert.True(WaitFor(() => File.Exists(commandResponseFile)), "the response reaches the application");
                Thread.Sleep(200);
                Assert.Equal(command.Api.Identification.Id, new JsonService().ReadJson<ApiResponse>(commandResponseFile).Source.Identification.Id);
            }
            // Leaving the using block disposes the host, which must end the connector process.
            Assert.True(connector.WaitForExit(10000), "Dispose stops the connector");
        }

        [Fact]
        public void ConnectorStopsItselfWhenTheHostIsGone()
        {
            // The sleep process stands in for the host and needs a sleep executable on PATH.
            var host = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
            Process connector = null;
            try
            {
                var settings = Settings(host.Id);
                var settingsFile = Path.Combine(temp, "settings.json");
                new JsonService().WriteJson(settingsFile, settings);
                connector = Process.Start(new ProcessStartInfo(Path.Combine(BinFolder, "DraneNia.ThirdParty.Business.ThirdPartyConnector.exe"), "\"" + settingsFile + "\"") { UseShellExecute = false });
                // End point command files in the write folder show the connector has started its
                // channel.
                Assert.True(WaitFor(() => Directory.Exists(settings.WriteFolder) && Directory.GetFiles(settings.WriteFolder, "api_end_point_command_*").Any()), "connector ready");
                Assert.False(connector.HasExited);

                host.Kill();
                Assert.True(connector.WaitForExit(20000), "connector ends after the host");
            }
            finally
            {
                // Both processes are killed on any outcome, so a failed assert leaves none
                // running.
                if (!host.HasExited) host.Kill();
                if (connector != null && !connector.HasExited) connector.Kill();
            }
        }
    }
}
