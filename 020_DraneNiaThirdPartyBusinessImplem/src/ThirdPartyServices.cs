/*
 * Composition root that wires concrete services into the host's end point and into the connector's
 * runner. Each factory method creates its own constants, JSON, process, logger and file writer
 * instances, so the two graphs share only the event service passed in. Within one graph, every
 * communicator shares the writer but gets a new FolderMonitor built on the shared logger.
 */
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation.Models.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.Business.Implementation.Services.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Services.Runner;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation
{
    /// <summary>
    /// The one place that builds the part's (internal) classes: the host's end point and the
    /// connector's runner. Every communicator gets its own folder monitor.
    /// </summary>
    public static class ThirdPartyServices
    {
        /// <param name="tempFolderFullPath">Folder the sessions are created in.</param>
        /// <param name="thirdPartyConnectorFolder">Folder of the connector program.</param>
        public static TortetraEngineerThirdPartyServiceSettings CreateSettings(string tempFolderFullPath, string thirdPartyConnectorFolder)
        {
            // Only wraps the two paths; nothing is checked or created on disk here.
            return new TortetraEngineerThirdPartyServiceSettings(tempFolderFullPath, thirdPartyConnectorFolder);
        }

        /// <summary>
        /// Host graph: a single path maker serves both the end point service and the connector
        /// starter, and the same process service and event service go to each of them.
        /// </summary>
        public static ITortetraEngineerThirdPartyService CreateTortetraEngineerThirdPartyService(IEventService eventService)
        {
            var constants = new ThirdPartyConstants();
            var jsonService = new JsonService();
            var processService = new ProcessService();
            var logger = new ApiLoggerForIEventService(eventService);
            var writer = new ApiFileWriter();
            var pathMaker = new EndPointPathMaker(constants, processService);
            // The command/response end point and the message end point each monitor their folders
            // through their own FolderMonitor instance.
            return new TortetraEngineerThirdPartyService(
                new ApiEndPointCommunicatorEndPoint(new FolderMonitor(logger), writer, constants, eventService),
                new TortetraEngineerApiCommunicatorEndPoint(new FolderMonitor(logger), writer),
                pathMaker,
                new ThirdPartyConnectorStarter(jsonService, pathMaker, constants, eventService, processService),
                processService,
                eventService,
                jsonService,
                new MarkerFileService(new FileService(), new DirectoryService()),
                new FileService());
        }

        /// <summary>
        /// Connector graph: it adds one AppSettingsService, shared by every per-application
        /// communicator and by the experimental commands service, so the same settings decide
        /// auto-shutdown and experimental command handling.
        /// </summary>
        public static IThirdPartyConnectorRunner CreateThirdPartyConnectorRunner(IEventService eventService)
        {
            var constants = new ThirdPartyConstants();
            var jsonService = new JsonService();
            var processService = new ProcessService();
            var logger = new ApiLoggerForIEventService(eventService);
            var writer = new ApiFileWriter();
            var appSettings = new AppSettingsService();
            var thirdPartyPathMaker = new ThirdPartyPathMaker();
            // These are lambdas, not instances: each factory call builds a new
            // ThirdPartyCommunicator with its own starter, folder monitor and transport, while the
            // services captured from this method are shared.
            var factory = new ThirdPartyCommunicatorFactory(
                () => new ThirdPartyCommunicator(new ThirdPartyStarter(jsonService, thirdPartyPathMaker, processService, eventService), thirdPartyPathMaker,
                    new ConnectorWithThirdPartyCommunicator(new FolderMonitor(logger), writer), appSettings, constants),
                () => new ThirdPartyApiCommunicator(new FolderMonitor(logger), writer),
                thirdPartyPathMaker);
            // The service receives the ApiEndPointCommunicator3RdPartyConnector and
            // TortetraEngineerApiCommunicatorConnector channels, plus the factory that builds the
            // per-application channels.
            var service = new ThirdPartyConnectorService(processService, new ProcessMonitorService(), eventService,
                new ApiEndPointCommunicator3RdPartyConnector(new FolderMonitor(logger), writer, constants),
                factory,
                new TortetraEngineerApiCommunicatorConnector(new FolderMonitor(logger), writer),
                constants,
                new ExperimentalCommandsService(appSettings, constants));
            // Callers get only the runner; the service and its channels are reachable only through
            // it.
            return new ThirdPartyConnectorRunner(service, eventService);
        }
    }
}
