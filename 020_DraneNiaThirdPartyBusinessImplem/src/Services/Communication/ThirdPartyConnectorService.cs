/*
 * Bridges Tortetra Engineer and third-party applications over two parallel channels: an older
 * callback path (an IThirdPartyCommunicator per app plus obsoleteTortetraEngineerCommunicator) and
 * a message path (an IThirdPartyApiCommunicator per app plus
 * communicatorForConnectorWithTortetraEngineer). Initialize must run exactly once before
 * Start3RdParty; it wires both Tortetra channels and starts watching the Tortetra process.
 * Applications are registered on both paths and keyed by their Guid in concurrent dictionaries.
 * Messages from an app go to Tortetra, with experimental ones diverted, and messages from Tortetra
 * are routed to the app whose id matches. Dispose unhooks the handlers and disposes every
 * communicator.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using CSInfrastructure.CodeContracts;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal sealed class ThirdPartyConnectorService : IThirdPartyConnectorService
    {
        private readonly IThirdPartyCommunicatorFactory thirdPartyCommunicatorFactory;
        private readonly IProcessMonitorService processMonitorService;
        /// <summary>
        /// Set only after CloseConnections finishes; Dispose, Initialize, Start3RdParty and the
        /// older-path callbacks return early once it is true.
        /// </summary>
        private bool disposed;
        private readonly IEventService eventService;
        /// <summary>
        /// Enforces call order: Initialize sets it once and rejects a second call, and
        /// Start3RdParty refuses to run while it is false.
        /// </summary>
        private bool isInitialized;
        private readonly IProcessService processService;
        /// <summary>
        /// Older-path communicators keyed by third-party id; GetOrCreate fills it and
        /// OnTortetraEngineerResponse looks up entries here to route responses.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IThirdPartyCommunicator> obsoleteCommunicatorsForConnectorWithThirdParty = new ConcurrentDictionary<Guid, IThirdPartyCommunicator>();
        private readonly IApiCommunicator<ApiEndPointResponse, ApiEndPointCommand> obsoleteTortetraEngineerCommunicator;
        private readonly IThirdPartyConstants constants;
        private readonly ITortetraEngineerApiCommunicator communicatorForConnectorWithTortetraEngineer;
        /// <summary>
        /// Message-path communicators keyed by application id; OnMessageReceivedFromThirdParty is
        /// attached to each entry while it sits in this dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IThirdPartyApiCommunicator> communicatorsForConnectorWithThirdParty = new ConcurrentDictionary<Guid, IThirdPartyApiCommunicator>();
        private readonly IExperimentalCommandsService experimentalCommandsService;

        public ThirdPartyConnectorService(IProcessService processService, IProcessMonitorService processMonitor, IEventService eventService, IApiCommunicator<ApiEndPointResponse, ApiEndPointCommand> tortetraEngineerCommunicator, IThirdPartyCommunicatorFactory thirdPartyCommunicatorFactory, ITortetraEngineerApiCommunicator communicatorWithTortetraEngineer, IThirdPartyConstants constants, IExperimentalCommandsService experimentalCommandsService)
        {
            this.thirdPartyCommunicatorFactory = thirdPartyCommunicatorFactory;
            processMonitorService = processMonitor;
            this.eventService = eventService;
            this.processService = processService;
            this.constants = constants;
            this.experimentalCommandsService = experimentalCommandsService;
            obsoleteTortetraEngineerCommunicator = tortetraEngineerCommunicator;
            communicatorForConnectorWithTortetraEngineer = communicatorWithTortetraEngineer;
        }

        /// <summary>
        /// Repeated calls only publish the trace and return before touching any communicator; a
        /// Dispose response from Tortetra also arrives here.
        /// </summary>
        public void Dispose()
        {
            eventService.Publish(LogEvent.Trace());

            if (disposed)
            {
                return;
            }

            CloseConnections();

            disposed = true;
        }

        /// <summary>
        /// Shared by Dispose and the Tortetra-exit callback; only Dispose sets disposed afterwards,
        /// while the callback kills the current process instead. Message handlers are detached
        /// before each communicator is disposed.
        /// </summary>
        private void CloseConnections()
        {
            foreach (var keyValue in obsoleteCommunicatorsForConnectorWithThirdParty) keyValue.Value.Dispose();

            foreach (var keyValue in communicatorsForConnectorWithThirdParty)
            {
                var apiCommunicator = (IApiCommunicator)keyValue.Value;
                apiCommunicator.MessageReceived -= OnMessageReceivedFromThirdParty;
                keyValue.Value.Dispose();
            }

            obsoleteTortetraEngineerCommunicator.Dispose();
            communicatorForConnectorWithTortetraEngineer.MessageReceived -= OnMessageReceivedFromTortetraEngineer;
            communicatorForConnectorWithTortetraEngineer.Dispose();
        }

        /// <summary>
        /// Monitors the process id from the settings, polled at the interval taken from constants;
        /// when Tortetra Engineer exits, the callback closes every connection and kills the current
        /// process.
        /// </summary>
        private void WatchTortetraEngineerProcess(ApiCommunicatorSettings configurationInputEndPoint)
        {
            eventService.Publish(LogEvent.Trace($"Start monitoring Tortetra Engineer process."));
            processMonitorService.MonitorProcess(configurationInputEndPoint.CommunicatorProcessId,
                () =>
                {
                    eventService.Publish(LogEvent.Warn("Tortetra Engineer is no longer running. Closing all connections and aborting operation."));
                    CloseConnections();
                    Process thisProcess = processService.GetCurrentProcess();
                    processService.Kill(thisProcess);
                }, constants.PollingIntervalInMillisecondsForTortetraEngineerProcessMonitor);
        }
        
        /// <summary>
        /// A call after disposal returns silently. Both Tortetra channels receive the same
        /// settings, and isInitialized is set before monitoring starts.
        /// </summary>
        public void Initialize(ApiCommunicatorSettings configurationInputEndPoint)
        {
            eventService.Publish(LogEvent.Trace());

            if (disposed)
            {
                return;
            }

            Guard.IsTrue(!isInitialized, $"{nameof(ThirdPartyConnectorService)} can call method: {nameof(Initialize)} only once !");

            // Responses on the older channel arrive through OnTortetraEngineerResponse, which can
            // start an application or dispose this service.
            obsoleteTortetraEngineerCommunicator.Init(configurationInputEndPoint, OnTortetraEngineerResponse);

            communicatorForConnectorWithTortetraEngineer.Initialize(configurationInputEndPoint);
            communicatorForConnectorWithTortetraEngineer.MessageReceived += OnMessageReceivedFromTortetraEngineer;

            isInitialized = true;

            WatchTortetraEngineerProcess(configurationInputEndPoint);
        }

        public void Start3RdParty(ThirdPartyCommunicatorInput data)
        {
            eventService.Publish(LogEvent.Trace($"Start application (ID: {data.ThirdPartyId})"));

            if (disposed)
            {
                return;
            }

            Guard.IsTrue(isInitialized,
                $"{nameof(ThirdPartyConnectorService)} cannot call method: {nameof(Start3RdParty)} without calling method: {nameof(Initialize)} in advance !");

            RegisterObsoleteCommunicator(data);
            
            // The working folder is WorkingDirectory joined with UniqueId, which is ThirdPartyId
            // as 32 hex digits without hyphens; when DoNotUseUniqueId is set, UniqueId is empty
            // and Path.Combine returns WorkingDirectory unchanged.
            RegisterThirdPartyApplication(new RegisterCommand(ApiMessageSource.Tortetra, data.ThirdPartyId, data.ThirdPartyName, Path.Combine(data.WorkingDirectory, data.UniqueId), data.ExeFullPath));
        }

        /// <summary>
        /// Reuses an existing communicator that still reports IsWorking; otherwise the stale entry
        /// is removed, disposed and replaced before Start is called. Commands the application emits
        /// are wrapped with its id and forwarded to Tortetra through OnThirdPartyNewCommand.
        /// </summary>
        [Obsolete("Will be replaced by new communications stuff soon")]
        private void RegisterObsoleteCommunicator(ThirdPartyCommunicatorInput data)
        {
            (IThirdPartyCommunicator thirdPartyApp, bool isNew) = GetOrCreate(data);

            if (!isNew)
            {
                if (thirdPartyApp.IsWorking())
                {
                    return;
                }

                if (obsoleteCommunicatorsForConnectorWithThirdParty.TryRemove(data.ThirdPartyId, out IThirdPartyCommunicator item))
                {
                    item.Dispose();
                    (thirdPartyApp, _) = GetOrCreate(data);
                }
            }

            // Copied into a local so the callback captures the Guid value rather than the whole
            // input object.
            Guid thirdPartyId = data.ThirdPartyId;

            thirdPartyApp.Start(data, command => OnThirdPartyNewCommand(new ApiEndPointCommand(thirdPartyId, command)));
        }

        /// <summary>
        /// isNew is true only when this call created and added the communicator; an existing entry
        /// comes back as it is. TryAdd fails only if the id was added between the lookup and the
        /// add, and that case is logged and thrown.
        /// </summary>
        private (IThirdPartyCommunicator, bool) GetOrCreate(ThirdPartyCommunicatorInput input)
        {
            bool isNew = false;

            if (!obsoleteCommunicatorsForConnectorWithThirdParty.TryGetValue(input.ThirdPartyId, out IThirdPartyCommunicator thirdParty))
            {
                // NOTE: DI container injection would work here also, but I thought that the Factory pattern would be more expressive, since it's doing only one job.
                thirdParty = thirdPartyCommunicatorFactory.CreateObsoleteCommunicator();
                bool success = obsoleteCommunicatorsForConnectorWithThirdParty.TryAdd(input.ThirdPartyId, thirdParty);

                if (!success)
                {
                    eventService.Publish(LogEvent.Error($"Failed to add communicator for third party {input.ThirdPartyId} to concurrent dictionary."));
                    throw new InvalidOperationException($"ThirdParty with id: {input.ThirdPartyId}, name: {input.ThirdPartyName} {nameof(ConcurrentDictionary<Guid, IThirdPartyCommunicator>.TryAdd)} failed !");
                }

                isNew = true;
            }

            return (thirdParty, isNew);
        }

        /// <summary>
        /// Invoked from an application's command callback; commands arriving after disposal are
        /// ignored.
        /// </summary>
        private void OnThirdPartyNewCommand(ApiEndPointCommand command)
        {
            if (disposed)
            {
                return;
            }

            eventService.Publish(LogEvent.Info($"Sending command to Tortetra Engineer: {command.Api.Identification.Type}. Originated from third party application {command.ThirdPartyId}"));

            obsoleteTortetraEngineerCommunicator.Execute(command);
        }
        
        /// <summary>
        /// Handles three cases in order: Dispose shuts this service down, StartExternalApp launches
        /// the application described in StartExternalInput, and any other response is written to
        /// the older communicator with the matching id, while unknown ids are dropped silently.
        /// Exceptions are logged with their stack trace and rethrown.
        /// </summary>
        private void OnTortetraEngineerResponse(ApiEndPointResponse response)
        {
            eventService.Publish(LogEvent.Trace());
            if (disposed)
            {
                return;
            }

            try
            {
                eventService.Publish(LogEvent.Debug($"Message from TORTETRA Engineer: {response.Type}. Additional data: ThirdPartyId = {response.ThirdPartyId}, "));

                if (response.Type == ApiEndPointResponseType.Dispose)
                {
                    Dispose();
                    return;
                }

                if (response.Type == ApiEndPointResponseType.StartExternalApp)
                {
                    eventService.Publish(LogEvent.Debug("Starting third party application: " + response.StartExternalInput.ExeFullPath));
                    Start3RdParty(response.StartExternalInput);
                    return;
                }

                if (!obsoleteCommunicatorsForConnectorWithThirdParty.TryGetValue(response.ThirdPartyId, out IThirdPartyCommunicator thirdParty))
                {
                    return;
                }

                eventService.Publish(LogEvent.Info(
                    $"Message from Tortetra Engineer for third party application {response.ThirdPartyId}: {response.Api.Source.Identification.Type} = {response.Api.Status}"));

                thirdParty.WriteResponse(response);
            }
            catch (Exception exception)
            {
                eventService.Publish(LogEvent.Error($"{exception.Message}"));
                eventService.Publish(LogEvent.Error(exception.StackTrace));
                throw;
            }
        }

        /// <summary>
        /// And alternative to the <see cref="ThirdPartyConnectorService.OnTortetraEngineerResponse"/> method.<br />
        /// The implementation is different, so we can use both of them.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="message">The message sent.</param>
        private void OnMessageReceivedFromTortetraEngineer(object sender, IApiMessage message)
        {
            // A RegisterCommand registers the application on both paths; the older-path input is
            // marked DoNotUseUniqueId, so its UniqueId is empty.
            if (message is RegisterCommand registerCommand)
            {
                eventService.Publish(LogEvent.Debug($"Received request to register new application: {registerCommand.ApplicationName} ({registerCommand.ApplicationIdentifier})"));
                RegisterThirdPartyApplication(registerCommand);

                var input = new ThirdPartyCommunicatorInput(registerCommand.ApplicationIdentifier, registerCommand.Executable, registerCommand.ApplicationName, registerCommand.WorkingFolder)
                {
                    DoNotUseUniqueId = true
                };
                RegisterObsoleteCommunicator(input);

                return;
            }

            // Any other message is forwarded only when its source is a third-party application
            // whose id has a message-path communicator; everything else is logged as a warning and
            // dropped.
            if (message.Source == ApiMessageSource.ThirdPartyApplication &&
                communicatorsForConnectorWithThirdParty.TryGetValue(message.SourceIdentifier, out IThirdPartyApiCommunicator apiCommunicator))
            {
                eventService.Publish(LogEvent.Debug($"Received message from Tortetra Engineer: {message}"));
                apiCommunicator.Send(message);
                return;
            }

            eventService.Publish(LogEvent.Warn($"Received message from Tortetra Engineer, but I don't know what to do with it: {message}"));
        }

        /// <summary>
        /// Experimental command types go to experimentalCommandsService together with the sender's
        /// communicator and the Tortetra channel, and an unknown sender is logged and dropped.
        /// Every other message is passed straight to Tortetra Engineer.
        /// </summary>
        private void OnMessageReceivedFromThirdParty(object sender, IApiMessage message)
        {
            eventService.Publish(LogEvent.Trace($"Message received from third party '{message.SourceIdentifier}'"));
            
            // For experimental commands
            if (experimentalCommandsService.IsExperimentalCommand(message.GetType()))
            {
                if (!communicatorsForConnectorWithThirdParty.TryGetValue(message.SourceIdentifier, out IThirdPartyApiCommunicator thirdParty))
                {
                    eventService.Publish(LogEvent.Error($"Could not find any third party application with identifier '{message.SourceIdentifier}'"));
                    return;
                }

                experimentalCommandsService.HandleExperimentalCommand(message, thirdParty, communicatorForConnectorWithTortetraEngineer);
                return;
            }
            
            // For normal commands (all other commands)
            communicatorForConnectorWithTortetraEngineer.Send(message);
        }

        /// <summary>
        /// A known id takes the re-registration branch; an unknown id gets a new communicator.
        /// </summary>
        private void RegisterThirdPartyApplication(RegisterCommand registerCommand)
        {
            var apiCommunicator = communicatorsForConnectorWithThirdParty.TryGetValue(registerCommand.ApplicationIdentifier, out _);
            
            if (apiCommunicator)
            {
                ReRegisterThirdPartyApplication(registerCommand);
                return;
            }

            RegisterNewThirdPartyApplication(registerCommand);
        }

        /// <summary>
        /// Gets or creates a new <see cref="IThirdPartyApiCommunicator"/>, registers it with the connector service and initializes the necessary connections. <br/>
        /// It also subscribes to events about receiving a message and so on.
        /// </summary>
        /// <remarks>With the newest Client-Server communication approach</remarks>
        private void RegisterNewThirdPartyApplication(RegisterCommand registerCommand)
        {
            // The factory returns an already initialized communicator. It is added before the
            // handler is subscribed, so a failed add throws without leaving
            // OnMessageReceivedFromThirdParty attached.
            IThirdPartyApiCommunicator apiCommunicator = thirdPartyCommunicatorFactory.CreateInitializedApiCommunicator(
                registerCommand.ApplicationIdentifier, registerCommand.ApplicationName,
                registerCommand.WorkingFolder, registerCommand.Executable);

            bool success = communicatorsForConnectorWithThirdParty.TryAdd(registerCommand.ApplicationIdentifier, apiCommunicator);
            if (!success)
            {
                var message = $"Failed to register & add third party application '{registerCommand.ApplicationName}' with id '{registerCommand.ApplicationIdentifier}'";
                eventService.Publish(LogEvent.Error(message));
                throw new InvalidOperationException(message);
            }

            apiCommunicator.MessageReceived += OnMessageReceivedFromThirdParty;

            // Only registrations requested by the application itself get a Finished reply;
            // registrations started from Tortetra get none.
            if (registerCommand.Source == ApiMessageSource.ThirdPartyApplication)
                apiCommunicator.Send(new RegisterCommand(registerCommand, constants.ThirdPartyConnectorIdentifier,
                    ApiMessageStatus.Finished, "Your application has successfully been registered with the Third Party API"));
        }

        /// <summary>
        /// A Tortetra-initiated re-registration is refused while a process named after the
        /// executable's file name without extension is running (C:\Apps\Tool.exe gives Tool).
        /// Otherwise the old communicator is removed, unhooked and disposed, and
        /// RegisterThirdPartyApplication runs again; with the key now gone, it takes the
        /// new-registration branch. If the entry was already gone at TryRemove, nothing is
        /// registered.
        /// </summary>
        private void ReRegisterThirdPartyApplication(RegisterCommand registerCommand)
        {
            if (registerCommand.Source == ApiMessageSource.Tortetra &&
                processService.IsProcessExecuting(processService.GetProcessByName(Path.GetFileNameWithoutExtension(registerCommand.Executable))))
            {
                eventService.Publish(
                    LogEvent.Warn("An attempt has been made to re-register a third party application which is already executing!"));
                return;
            }

            if (communicatorsForConnectorWithThirdParty.TryRemove(registerCommand.ApplicationIdentifier, out IThirdPartyApiCommunicator item))
            {
                eventService.Publish(LogEvent.Debug("Re-registering known third party application"));
                item.MessageReceived -= OnMessageReceivedFromThirdParty;
                item.Dispose();
                RegisterThirdPartyApplication(registerCommand);
            }
        }
    }
}
