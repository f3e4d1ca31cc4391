/*
 * Connector-side communicator over folder messaging: it reads response files and writes command
 * files, taking its folders directly from the settings passed to Init. Right after the base
 * initialization it sends a ready command tagged with the connector identifier.
 */
using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Factory;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    /// <summary>
    /// Communication service between the 3rd party connector and the 3rd party using API messaging.
    /// </summary>
    internal sealed class ApiEndPointCommunicator3RdPartyConnector : ApiCommunicatorBase<ApiEndPointResponse, ApiEndPointCommand>
    {
        private readonly IThirdPartyConstants constants;

        public ApiEndPointCommunicator3RdPartyConnector(IFolderMonitor folderMonitor, IApiFileWriter writer, IThirdPartyConstants constants)
            : base(folderMonitor, writer)
        {
            this.constants = constants;
        }

        /// <summary>
        /// Both folders come from the stored configuration and are empty strings while it is null.
        /// The endpoint class swaps them, so this side's write folder is the endpoint's read
        /// folder.
        /// </summary>
        public override string ReadFolder => configuration?.ReadFolder ?? string.Empty;

        public override string WriteFolder => configuration?.WriteFolder ?? string.Empty;

        /// <summary>
        /// These prefixes mirror the endpoint's: files written here with the command prefix are the
        /// ones the endpoint reads.
        /// </summary>
        protected override string ReadFilePrefix => "api_end_point_response_";

        protected override string WriteFilePrefix => "api_end_point_command_";

        public override void Init(ApiCommunicatorSettings configurationInput, Action<ApiEndPointResponse> userCallback)
        {
            base.Init(configurationInput, userCallback);

            // The endpoint's Execute waits until it sees this ready command, so without it that
            // side could not write anything back.
            var commandIdentification = ApiCommandFactory.CreateThirdPartyReadyApiCommand();
            var apiCommand = new ApiEndPointCommand(constants.ThirdPartyConnectorIdentifier, commandIdentification);
            Execute(apiCommand);
        }
    }
}
