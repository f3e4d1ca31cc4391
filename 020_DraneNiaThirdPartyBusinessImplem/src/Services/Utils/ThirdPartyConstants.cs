/*
 * Holds fixed values shared by the connector and endpoint sides: identifiers, file and folder
 * names, a polling interval and appSettings key names.
 */
using System;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal sealed class ThirdPartyConstants : IThirdPartyConstants
    {
        /// <summary>
        /// These GUIDs tag messages by sender: the connector puts ThirdPartyConnectorIdentifier on
        /// its ready command, and the endpoint puts TortetraEngineerIdentifier on its Dispose
        /// response.
        /// </summary>
        public Guid ThirdPartyConnectorIdentifier { get; } = Guid.Parse("AACA1D7D-2E30-4E20-BA43-80DB458A042C");

        public Guid TortetraEngineerIdentifier { get; } = Guid.Parse("3CC6B375-27C1-4CAB-86B7-64B701E5777B");

        public string ThirdPartyLoggingConfigFile { get; } = "DraneNiaLoggingConfig.json";

        /// <summary>
        /// Read, Write and Temp are the subfolder names the endpoint path maker joins to a session
        /// directory.
        /// </summary>
        public string ReadFolderName { get; } = "Read";

        public string RootThirdPartyFolderName { get; } = "ThirdPartyLink";

        public string TempFolderName { get; } = "Temp";

        public string ThirdPartyConnectorExeFileName { get; } = "DraneNia.ThirdParty.Business.ThirdPartyConnector.exe";

        public string ThirdPartyConnectorInputFileName { get; } = "ThirdPartyConnectorInput.json";

        public string WriteFolderName { get; } = "Write";

        /// <summary>
        /// The value is in milliseconds, so 5000 is five seconds.
        /// </summary>
        public int PollingIntervalInMillisecondsForTortetraEngineerProcessMonitor => 5000;

        public string ThirdPartyConnectorAppSettingsLaunchDebugger => "LaunchDebugger";

        public string ThirdPartyConnectorAppSettingsKeyEnableExperimentalCommands => "EnableExperimentalCommands";

        public string ThirdPartyConnectorAppSettingsKeyAutoShutdownRegisteredApplications => "AutoShutdownRegisteredApplications";
    }
}
