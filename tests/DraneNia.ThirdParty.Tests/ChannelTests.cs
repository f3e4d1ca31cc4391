using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;
using Xunit;

namespace DraneNia.ThirdParty.Tests
{
    /// <summary>The file channels and the runner inside this process.</summary>
    public sealed class ChannelTests : TempFolderTests
    {
        private readonly EventService events = new EventService();
        private readonly ApiCommunicatorSettings settings;

        public ChannelTests()
        {
            settings = Settings(Process.GetCurrentProcess().Id);
        }

        private FolderMonitor Monitor() => new FolderMonitor(new ApiLoggerForIEventService(events));

        [Fact]
        public void AMessageFileIsReadOnceAndRemoved()
        {
            var received = new ConcurrentQueue<IApiMessage>();
            using (var application = new ApiMessageClientCommunicator(Monitor(), new ApiFileWriter()))
            using (var connector = new ApiMessageServerCommunicator(Monitor(), new ApiFileWriter()))
            {
                connector.MessageReceived += (sender, message) => received.Enqueue(message);
                application.Initialize(settings);
                connector.Initialize(settings);
                application.Send(new RegisterCommand(ApiMessageSource.ThirdPartyApplication, Guid.NewGuid(), "App", temp, "App.exe"));

                Assert.True(WaitFor(() => received.Count > 0));
                // The pause gives a second delivery of the same file time to arrive, so that
                // Single below proves the file was read only once.
                System.Threading.Thread.Sleep(300);
                var message = Assert.IsType<RegisterCommand>(Assert.Single(received));
                Assert.Equal("App", message.ApplicationName);
                // An empty write folder shows the message file was deleted after reading.
                Assert.Empty(Directory.GetFiles(settings.WriteFolder));
            }
        }

        [Fact]
        public void EndPointTakesTheReadyCommandItselfAndSendsDisposeWhenDisposed()
        {
            var constants = new ThirdPartyConstants();
            var ready = false;
            var atHost = new ConcurrentQueue<ApiEndPointCommand>();
            var atConnector = new ConcurrentQueue<ApiEndPointResponse>();
            using (var connector = new ApiEndPointCommunicator3RdPartyConnector(Monitor(), new ApiFileWriter(), constants))
            {
                // The host is not in a using block, because its Dispose is the step under test.
                var host = new ApiEndPointCommunicatorEndPoint(Monitor(), new ApiFileWriter(), constants, events);
                host.OnThirdPartyConnectorReady += (sender, args) => ready = true;
                host.Init(settings, atHost.Enqueue);
                connector.Init(settings, atConnector.Enqueue);
                // Waiting for ready first means the connector's channel is running before the host
                // disposes.
                Assert.True(WaitFor(() => ready));

                host.Dispose();
                Assert.True(WaitFor(() => atConnector.Count > 0));
                // The ready command is handled by the host itself and raises
                // OnThirdPartyConnectorReady, so it never reaches the callback.
                Assert.Empty(atHost);
                Assert.Equal(ApiEndPointResponseType.Dispose, Assert.Single(atConnector).Type);
            }
        }

        [Fact]
        public async Task RunnerRunsUntilTheTaskEndsAndRefusesASecondStart()
        {
            using (var runner = ThirdPartyServices.CreateThirdPartyConnectorRunner(events))
            {
                // The first run returns 1 once its task ends. A second start on the same runner is
                // refused with -1.
                Assert.Equal(1, await runner.RunAsync(settings, () => Task.FromResult<object>(null)));
                Assert.Equal(-1, await runner.RunAsync(settings, () => Task.FromResult<object>(null)));
            }
        }
    }
}
