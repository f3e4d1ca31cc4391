/*
 * Links the connector to one third party application through files. ThirdPartyCommunicator
 * prepares the folders, wires a ConnectorWithThirdPartyCommunicator to read commands and write
 * responses, and keeps the process it starts. Start must run before IsWorking and Dispose can see
 * that process. Dispose stops the transport first and kills the process only when the
 * auto-shutdown setting is enabled.
 */
using System;
using System.Diagnostics;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// Creates the application's folders, starts reading its commands, then starts the application
    /// with its input file. Its responses are written into the application's read folder.
    /// </summary>
    internal sealed class ThirdPartyCommunicator : IThirdPartyCommunicator
    {
        private readonly IThirdPartyStarter starter;
        private readonly IThirdPartyPathMaker pathMaker;
        private readonly ConnectorWithThirdPartyCommunicator communicator;
        private readonly IAppSettingsService appSettings;
        private readonly IThirdPartyConstants constants;
        /// <summary>
        /// Set only by Start and null until then, so IsWorking and Dispose pass null to the starter
        /// if they are called earlier.
        /// </summary>
        private Process process;

        public ThirdPartyCommunicator(IThirdPartyStarter starter, IThirdPartyPathMaker pathMaker, ConnectorWithThirdPartyCommunicator communicator, IAppSettingsService appSettings, IThirdPartyConstants constants)
        {
            this.starter = starter;
            this.pathMaker = pathMaker;
            this.communicator = communicator;
            this.appSettings = appSettings;
            this.constants = constants;
        }

        public bool IsWorking() => starter.IsExecutingProcessWorking(process);

        public void Start(ThirdPartyCommunicatorInput input, Action<ApiCommand> onThirdPartyCommand)
        {
            // Both path calls receive input.UniqueId, so the folders created here and the API
            // configuration below come from the same id.
            pathMaker.CreateAll(input, input.UniqueId);
            // The transport is initialized before the process is started, so reading is in place
            // before the application can write its first command file.
            communicator.Init(pathMaker.CreateApiConfiguration(input, input.UniqueId), onThirdPartyCommand);
            process = starter.StartThirdParty(input, input.UniqueId);
        }

        public void WriteResponse(ApiEndPointResponse response) => communicator.Execute(response);

        public void Dispose()
        {
            communicator.Dispose();
            // The transport is disposed first; the process is killed only when the auto-shutdown
            // app setting is enabled and is otherwise left alone.
            if (appSettings.IsEnabled(constants.ThirdPartyConnectorAppSettingsKeyAutoShutdownRegisteredApplications))
                starter.KillWorkingProcess(process);
        }
    }

    /// <summary>
    /// The file transport under <see cref="ThirdPartyCommunicator"/>: the application's settings
    /// crossed (it writes commands, it reads responses).
    /// </summary>
    internal sealed class ConnectorWithThirdPartyCommunicator : ApiCommunicatorBase<ApiCommand, ApiEndPointResponse>
    {
        public ConnectorWithThirdPartyCommunicator(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
        {
        }

        /// <summary>
        /// The folders are crossed: the configuration's write folder is where the application
        /// writes, so it is this side's read folder; with no configuration, both folders are empty
        /// strings.
        /// </summary>
        public override string ReadFolder => configuration?.WriteFolder ?? string.Empty;

        public override string WriteFolder => configuration?.ReadFolder ?? string.Empty;

        /// <summary>
        /// The prefixes keep incoming command files apart from outgoing response files when both
        /// pass through the same folders.
        /// </summary>
        protected override string ReadFilePrefix => "api_command_";

        protected override string WriteFilePrefix => "api_response_";
    }
}
