/*
 * Endpoint-side counterpart of the connector: it reads command files and writes response files,
 * using the same settings with the read and write folders swapped. Incoming commands pass through
 * OnEndPointCommand. That method treats the ready command as a handshake: it sets otherEndReady
 * and raises OnThirdPartyConnectorReady instead of calling the user callback. Execute blocks the
 * calling thread until that handshake has arrived. Disposing sends a Dispose response to the other
 * end, but only if the handshake happened and the base reports itself initialized.
 */
using System;
using System.Threading;
using CSInfrastructure.CodeContracts;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    /// <summary>
    /// Communication service between the 3rd party connector and the 3rd party using API messaging.
    /// </summary>
    internal sealed class ApiEndPointCommunicatorEndPoint : ApiCommunicatorBase<ApiEndPointCommand, ApiEndPointResponse>, IObsoleteCommunicatorForTortetraEngineerWithConnector
    {
        private bool disposed;
        /// <summary>
        /// Set once the ready command arrives through OnEndPointCommand; Execute polls it and
        /// Dispose checks it.
        /// </summary>
        private bool otherEndReady;
        private readonly IThirdPartyConstants constants;

        public event EventHandler OnThirdPartyConnectorReady;
        private readonly IEventService eventService;

        public ApiEndPointCommunicatorEndPoint(IFolderMonitor folderMonitor, IApiFileWriter writer, IThirdPartyConstants constants, IEventService eventService)
            : base(folderMonitor, writer)
        {
            this.constants = constants;
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
        }

        protected override void Dispose(bool disposing)
        {
            eventService.Publish(LogEvent.Trace($"(disposing = {disposing})"));
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // The Dispose response is sent only after the other side has announced readiness;
                // without that, Execute would keep waiting in its polling loop.
                if (otherEndReady && IsInitialized())
                {
                    Execute(new ApiEndPointResponse(constants.TortetraEngineerIdentifier, ApiEndPointResponseType.Dispose));
                    // Pauses 250 ms after the response is written and before base disposal
                    // continues.
                    Thread.Sleep(250);
                }
            }

            disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Swapped relative to the connector: this side reads the connector's write folder and
        /// writes into its read folder.
        /// </summary>
        public override string ReadFolder => configuration?.WriteFolder ?? string.Empty;

        public override string WriteFolder => configuration?.ReadFolder ?? string.Empty;

        protected override string ReadFilePrefix => "api_end_point_command_";

        protected override string WriteFilePrefix => "api_end_point_response_";

        public override void Init(ApiCommunicatorSettings configurationInput, Action<ApiEndPointCommand> userCallback)
        {
            eventService.Publish(LogEvent.Trace("-"));

            // The user callback is wrapped, so every incoming command is first checked by
            // OnEndPointCommand.
            base.Init(configurationInput, (command) => OnEndPointCommand(command, userCallback));
        }

        public override void Execute(ApiEndPointResponse response)
        {
            eventService.Publish(LogEvent.Trace("-"));
            if (otherEndReady == false)
            {
                eventService.Publish(LogEvent.Debug($"Waiting for {response.ThirdPartyId} to become ready."));
            }

            // Polls every 50 ms with no timeout; the call returns only after the ready command has
            // been received.
            while (otherEndReady == false)
            {
                Thread.Sleep(50);
            }

            eventService.Publish(LogEvent.Info($"Writing command to disk: {response.Type}. Additional data: ThirdPartyId = {response.ThirdPartyId}"));
            base.Execute(response);
        }

        public void OnEndPointCommand(ApiEndPointCommand command, Action<ApiEndPointCommand> userCallback)
        {
            eventService.Publish(LogEvent.Trace("-"));
            // The ready command is consumed here and is not passed on to the user callback.
            if (command.Api.Identification.Id == ApiCommandIdentification.ThirdPartyReadyId())
            {
                eventService.Publish(LogEvent.Info($"Third party connector is initialized and ready."));
                otherEndReady = true;
                OnThirdPartyConnectorReady?.Invoke(this, EventArgs.Empty);
                return;
            }

            eventService.Publish(LogEvent.Info($"New command ({command.Api.Identification.Id}) from {command.ThirdPartyId}: Invoking provided callback"));
            userCallback(command);
        }
    }
}
