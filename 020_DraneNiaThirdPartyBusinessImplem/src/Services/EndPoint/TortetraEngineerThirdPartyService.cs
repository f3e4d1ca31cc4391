/*
 * Coordinates traffic between this application and a separately started third-party connector
 * process. Initialize creates a per-session folder under the temp folder, wires up two
 * communicators (an older command-based one and a newer message-based one) and starts the
 * connector; every other public call first checks that this has happened. Commands from the older
 * communicator are queued for HasPendingRequests and TryDequeue. Messages from the newer one are
 * queued for HasPendingMessages and GetNextMessage. Replies go back through Execute or
 * SendResponse, and Dispose unhooks both communicators and kills the connector process.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using CSInfrastructure.CodeContracts;

using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    internal sealed class TortetraEngineerThirdPartyService : ITortetraEngineerThirdPartyService
    {
        private readonly IJsonService jsonService;
        private readonly IThirdPartyConnectorStarter starter;
        private readonly IProcessService processService;
        private readonly IObsoleteCommunicatorForTortetraEngineerWithConnector obsoleteTortetraEngineerCommunicatorWithConnector;
        private readonly ITortetraEngineerApiCommunicator communicatorForTortetraEngineerWithConnector;
        private readonly IEndPointPathMaker pathMaker;
        private readonly IEventService eventService;
        private readonly IMarkerFileService markerFileService;
        private readonly IFileService fileService;
        /// <summary>
        /// Commands pushed by the older communicator's callback and drained by TryDequeue, first
        /// in, first out.
        /// </summary>
        private readonly ConcurrentQueue<ApiEndPointCommand> fifo;
        /// <summary>
        /// Messages raised by the newer communicator's MessageReceived event and drained by
        /// GetNextMessage in arrival order.
        /// </summary>
        private readonly ConcurrentQueue<IApiMessage> pendingMessages;
        /// <summary>
        /// Maps an executable's full path to the id it was first registered with, so each
        /// executable keeps one id for this service's lifetime.
        /// </summary>
        private readonly IDictionary<string, Guid> thirdParties;

        private bool disposed;
        private bool isInitialized;
        /// <summary>
        /// Set during communicator initialization; CheckThatServiceIsInitialized tests this
        /// together with isInitialized.
        /// </summary>
        private DirectoryInfo? sessionDirectory;
        private Process? thirdPartyConnectorProcess;
        private ApiCommunicatorSettings? apiCommunicatorSettings;
        private TortetraEngineerThirdPartyServiceSettings? settings;

        public TortetraEngineerThirdPartyService(
            IObsoleteCommunicatorForTortetraEngineerWithConnector obsoleteTortetraEngineerCommunicatorWithConnector,
            ITortetraEngineerApiCommunicator communicatorForTortetraEngineerWithConnector,
            IEndPointPathMaker pathMaker,
            IThirdPartyConnectorStarter starter,
            IProcessService processService,
            IEventService eventService,
            IJsonService jsonService,
            IMarkerFileService markerFileService,
            IFileService fileService)
        {
            this.obsoleteTortetraEngineerCommunicatorWithConnector = obsoleteTortetraEngineerCommunicatorWithConnector;
            this.communicatorForTortetraEngineerWithConnector = communicatorForTortetraEngineerWithConnector;
            this.pathMaker = pathMaker;
            this.starter = starter;
            this.processService = processService;
            this.eventService = Guard.IsNotNull(eventService, nameof(eventService));
            this.jsonService = jsonService;
            this.markerFileService = markerFileService;
            this.fifo = new ConcurrentQueue<ApiEndPointCommand>();
            this.pendingMessages = new ConcurrentQueue<IApiMessage>();
            this.thirdParties = new ConcurrentDictionary<string, Guid>();
            this.fileService = fileService;
        }

        public Process? ThirdPartyConnectorProcess => thirdPartyConnectorProcess;

        /// <summary>
        /// Repeated calls return early because of the disposed flag. Handlers are removed before
        /// each communicator is disposed, and then the connector process is killed. The flag is set
        /// only after all of these steps, so an exception partway through leaves it false.
        /// </summary>
        public void Dispose()
        {
            this.eventService.Trace();
            if (disposed)
            {
                return;
            }

            this.eventService.Debug("Going to dispose IApiCommunicator<ApiEndPointCommand, ApiEndPointResponse>, which is part of the SDK");
            obsoleteTortetraEngineerCommunicatorWithConnector.OnThirdPartyConnectorReady -= OnThirdPartyConnectorReady;
            obsoleteTortetraEngineerCommunicatorWithConnector.Dispose();

            communicatorForTortetraEngineerWithConnector.MessageReceived -= OnMessageReceivedFromConnector;
            communicatorForTortetraEngineerWithConnector.Dispose();

            this.eventService.Debug("Going to kill Third Party Connector process");
            processService.Kill(thirdPartyConnectorProcess);
            disposed = true;
        }

        /// <summary>
        /// Only the first call, or a call made while not yet initialized, stores the given
        /// settings, creates the session and starts the connector. Later calls keep the stored
        /// settings and only compare against them. The returned context asks for recreation when
        /// the temp folder or the connector folder differs from the stored one, or when the
        /// connector process is no longer running. Example: a first call with temp folder A and a
        /// second with temp folder B leaves A stored, so the second call returns A's settings with
        /// IsRecreationNeeded set to true.
        /// </summary>
        public TortetraEngineerThirdPartyServiceExecutionContext Initialize(
            TortetraEngineerThirdPartyServiceSettings? settings)
        {
            eventService.Trace("Initializing TortetraEngineerThirdPartyService");

            if (this.settings == null || !isInitialized)
            {
                eventService.Debug(
                    "No context yet, using provided context and going to initialize communicator and start connector.");
                this.settings = settings;
                
                InitTortetraEngineerCommunicatorWithConnector();
                thirdPartyConnectorProcess = StartConnector();
            }
            // Set only after the connector has started, so if session creation or the start
            // throws, this stays false and the next call runs the whole setup again.
            isInitialized = true;
            if (this.settings.TempFolderFullPath != settings.TempFolderFullPath
                      || this.settings.ThirdPartyConnectorDllFullPath != settings.ThirdPartyConnectorDllFullPath
                      || !processService.IsProcessExecuting(thirdPartyConnectorProcess))
            {
                eventService.Warn(
                    "Temp folder or third party connector dll folder(s) differ from initial context, or the connector is not running. Recreation of context is needed.");
                return new TortetraEngineerThirdPartyServiceExecutionContext(apiCommunicatorSettings, this.settings, true);
            }

            return new TortetraEngineerThirdPartyServiceExecutionContext(apiCommunicatorSettings, this.settings, false);
        }

        /// <summary>
        /// Throws InvalidOperationException when no settings are stored. The session folder is
        /// named by a new GUID in its 32-digit form without hyphens, so each initialization gets
        /// its own folder under the temp folder. The read, write and temp folders for both
        /// communicators are derived from that folder.
        /// </summary>
        private void InitTortetraEngineerCommunicatorWithConnector()
        {
            if (settings == null)
            {
                eventService.Error("TortetraEngineerThirdPartyServiceSettings settings is NULL");
                throw new InvalidOperationException("InitTortetraEngineerCommunicatorWithConnector failed: TortetraEngineerThirdPartyService is not properly initialized.");
            }
            
            sessionDirectory = pathMaker.CreateSessionDirectory(settings?.TempFolderFullPath ?? string.Empty, Guid.NewGuid().ToString("N"));

            apiCommunicatorSettings = pathMaker.CreateApiCommunicatorSettings(sessionDirectory);
            eventService.Info(Environment.NewLine + "\tSession folder:\t" + sessionDirectory.FullName + Environment.NewLine +
                              "\tRead folder:\t" + apiCommunicatorSettings.ReadFolder + Environment.NewLine +
                              "\tWrite folder:\t" + apiCommunicatorSettings.WriteFolder + Environment.NewLine +
                              "\tTemp folder:\t" + apiCommunicatorSettings.TempFolder);

            // The ready handler is attached before Init is called, and OnConnectorNewCommand
            // becomes the callback for every command the older communicator receives.
            obsoleteTortetraEngineerCommunicatorWithConnector.OnThirdPartyConnectorReady += OnThirdPartyConnectorReady;
            obsoleteTortetraEngineerCommunicatorWithConnector.Init(apiCommunicatorSettings, OnConnectorNewCommand);

            communicatorForTortetraEngineerWithConnector.Initialize(apiCommunicatorSettings);
            communicatorForTortetraEngineerWithConnector.MessageReceived += OnMessageReceivedFromConnector;
        }



        /// <summary>
        /// Creates a marker file in the session folder when the older communicator reports the
        /// connector ready; the handler is attached only after sessionDirectory is set, which the
        /// null-forgiving operator relies on.
        /// </summary>
        private void OnThirdPartyConnectorReady(object? Sender, EventArgs args)
        {
            markerFileService.CreateMarkerFile(sessionDirectory!.FullName);
        }

        /// <summary>
        /// Uses the two-argument starter overload, so the connector window is always hidden. Throws
        /// InvalidOperationException if either the communicator settings or the service settings
        /// are missing.
        /// </summary>
        private Process StartConnector()
        {
            if (apiCommunicatorSettings is null || settings == null)
            {
                eventService.Error("api config or settings was null. Cannot start connector.");
                throw new InvalidOperationException("StartConnector failed: TortetraEngineerThirdPartyService is not properly initialized.");
            }
            return starter.Start(apiCommunicatorSettings, settings.ThirdPartyConnectorDllFullPath);
        }

        /// <summary>
        /// Throws InvalidOperationException unless a session folder exists and Initialize has
        /// completed.
        /// </summary>
        private void CheckThatServiceIsInitialized()
        {
            Guard.IsTrue<InvalidOperationException>(sessionDirectory != null && isInitialized, "TortetraEngineerThirdPartyService method: Initialize has to be called in advance !");
        }

        /// <summary>
        /// Returns false when the configuration file is missing; otherwise it deserializes the file
        /// as ExternalAppConfig and leaves the remaining checks to the other overload.
        /// </summary>
        public bool StartExternalApp(string externalAppConfigurationJsonFile)
        {
            if (!fileService.Exists(externalAppConfigurationJsonFile))
            {
                this.eventService.Error($"Unable to start third party application. File not found: '{externalAppConfigurationJsonFile}'");
                return false;
            }

            var externalAppConfig = jsonService.ReadJson<ExternalAppConfig>(externalAppConfigurationJsonFile);
            return StartExternalApp(externalAppConfig);
        }
        
        /// <summary>
        /// Requires Initialize and returns false if the executable is missing; otherwise it asks
        /// the connector to launch the application by sending an ApiEndPointResponse through
        /// Execute. True means only that the request was passed on, not that the application is
        /// running. The application's working directory is created under the session folder and
        /// named after ThirdPartyName.
        /// </summary>
        public bool StartExternalApp(ExternalAppConfig config)
        {
            this.eventService.Trace();
            CheckThatServiceIsInitialized();

            if (!fileService.Exists(config.ExeFullPath))
            {
                this.eventService.Error($"Unable to start third party application. File not found: '{config.ExeFullPath}'");
                return false;
            }

            var thirdPartyId = this.RegisterThirdPartyApplication(config.ThirdPartyId, config.ExeFullPath);
            var thirdPartyCommunicator = new ThirdPartyCommunicatorInput(thirdPartyId, config.ExeFullPath, config.ThirdPartyName, pathMaker.CreateRootWorkingDirectoryForThirdPartyApplication(sessionDirectory ?? new DirectoryInfo(Environment.CurrentDirectory), config.ThirdPartyName))
            {
                AdditionalCommandLineParams = config.AdditionalCommandLineParams
            };
            
            Execute(new ApiEndPointResponse(thirdPartyId, thirdPartyCommunicator));
            return true;
        }

        /// <summary>
        /// Keyed by executable path: the first registration uses the given id or a new GUID, and
        /// later registrations return the stored id. Example: registering app.exe with id X and
        /// then again with id Y returns X both times.
        /// </summary>
        private Guid RegisterThirdPartyApplication(Guid? id, string executable)
        {
            Guid thirdPartyId = id ?? Guid.NewGuid();
            if (!thirdParties.ContainsKey(executable))
            {
                this.eventService.Debug($"Third party ({executable}) not yet known, adding to list of third parties with id {thirdPartyId}.");
                thirdParties.Add(executable, thirdPartyId);
            }
            else
            {
                thirdPartyId = thirdParties[executable];
                this.eventService.Debug($"Third party ({executable}) is known with id {thirdPartyId}");
            }

            return thirdPartyId;
        }

        /// <summary>
        /// Callback handed to the older communicator's Init; it rejects commands that arrive before
        /// initialization completes and otherwise queues them for TryDequeue.
        /// </summary>
        private void OnConnectorNewCommand(ApiEndPointCommand command)
        {
            this.eventService.Trace("Received new command from connector");
            CheckThatServiceIsInitialized(); 
            this.eventService.Info($"New command received ({command.Api.Identification.Id}) from third party ({command.ThirdPartyId}). Adding it to queue");
            fifo.Enqueue(command);
        }

        [Obsolete("Will be replaced by HasPendingMessages() when the old command infrastructure has been replaced with the new one completely")]
        public bool HasPendingRequests()
        {
            CheckThatServiceIsInitialized();
            return !fifo.IsEmpty;
        }

        [Obsolete("Will be replaced by GetNextMessage() when the old command infrastructure has been replaced with the new one completely")]
        public ApiEndPointCommand TryDequeue()
        {
            this.eventService.Trace();
            CheckThatServiceIsInitialized();
            // Returns null when the queue is empty and logs the count seen at that moment.
            if (!fifo.TryDequeue(out var command))
            {
                this.eventService.Error($"Failed to dequeue command! There are currently {fifo.Count} commands in queue.");
                return null;
            }
            this.eventService.Debug($"Dequeued command ({command.Api.Identification.Id}) from third party ({command.ThirdPartyId})");
            return command;
        }

        /// <summary>
        /// Forwards the response unchanged to the older communicator after the initialization
        /// check; StartExternalApp also sends its launch requests this way.
        /// </summary>
        [Obsolete("Will be replaced by SendResponse(IApiMessage) soon")]
        public void Execute(ApiEndPointResponse response)
        {
            this.eventService.Trace();
            CheckThatServiceIsInitialized();
            this.eventService.Info($"Executing {response.Type} from {response.ThirdPartyId}");
            obsoleteTortetraEngineerCommunicatorWithConnector.Execute(response);
        }

        /// <summary>
        /// Handler for the newer communicator's MessageReceived event; it is attached during
        /// initialization and removed in Dispose.
        /// </summary>
        private void OnMessageReceivedFromConnector(object sender, IApiMessage message)
        {
            this.eventService.Trace($"New message received from connector: {message}");
            CheckThatServiceIsInitialized();
            pendingMessages.Enqueue(message);
        }

        public bool HasPendingMessages()
        {
            CheckThatServiceIsInitialized();
            return !pendingMessages.IsEmpty;
        }

        /// <summary>
        /// Returns null when no message is queued, including when another reader empties the queue
        /// between the IsEmpty test and TryDequeue.
        /// </summary>
        public IApiMessage? GetNextMessage()
        {
            this.eventService.Trace("Attempting to retrieve next IApiMessage from queue...");
            CheckThatServiceIsInitialized();
            if (!pendingMessages.IsEmpty && pendingMessages.TryDequeue(out var message))
            {
                this.eventService.Debug($"Dequeued {message}");
                return message;
            }
            this.eventService.Info("Failed to retrieve the next message from the queue");
            return null;
        }

        /// <summary>
        /// Sends through the newer communicator only, after the initialization check.
        /// </summary>
        public void SendResponse(IApiMessage message)
        {
            CheckThatServiceIsInitialized();
            communicatorForTortetraEngineerWithConnector.Send(message);
        }


    }
}
