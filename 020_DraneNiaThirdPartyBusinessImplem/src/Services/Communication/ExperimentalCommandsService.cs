using System;
using System.Collections.Generic;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// Commands handled apart from the host's normal path, only when the connector's
    /// EnableExperimentalCommands setting is on. The SDK has no experimental command type yet, so
    /// the set is empty and every command takes the normal path.
    /// </summary>
    internal sealed class ExperimentalCommandsService : IExperimentalCommandsService
    {
        private readonly ISet<Type> experimentalCommandTypes = new HashSet<Type>();
        private readonly IAppSettingsService appSettings;
        private readonly IThirdPartyConstants constants;

        public ExperimentalCommandsService(IAppSettingsService appSettings, IThirdPartyConstants constants)
        {
            this.appSettings = appSettings;
            this.constants = constants;
        }

        public bool IsExperimentalCommand(Type messageType)
        {
            return experimentalCommandTypes.Contains(messageType)
                   && appSettings.IsEnabled(constants.ThirdPartyConnectorAppSettingsKeyEnableExperimentalCommands);
        }

        public void HandleExperimentalCommand(IApiMessage message, IThirdPartyApiCommunicator thirdParty, ITortetraEngineerApiCommunicator tortetraEngineer)
        {
            tortetraEngineer.Send(message);
        }
    }
}
