/*
 * Shared constants: identifiers of the connector and the host, folder and file names for sessions
 * and the connector, the polling interval of the host process monitor, and the app-setting keys
 * that IAppSettingsService checks.
 */
using System;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IThirdPartyConstants
    {
        Guid ThirdPartyConnectorIdentifier { get; }
        Guid TortetraEngineerIdentifier { get; }
        string ReadFolderName { get; }
        string RootThirdPartyFolderName { get; }
        string TempFolderName { get; }
        string ThirdPartyConnectorExeFileName { get; }
        string ThirdPartyConnectorInputFileName { get; }
        string WriteFolderName { get; }
        int PollingIntervalInMillisecondsForTortetraEngineerProcessMonitor { get; }
        string ThirdPartyConnectorAppSettingsKeyEnableExperimentalCommands { get; }
        string ThirdPartyConnectorAppSettingsKeyAutoShutdownRegisteredApplications { get; }
    }
}
