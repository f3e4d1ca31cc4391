/*
 * Launches the third-party connector executable as a separate process and hands it its
 * communication settings through a JSON file. Start first asks the path maker where the settings
 * file belongs and writes the settings there. It then starts the executable from the given folder,
 * passing that file's path as the only argument. The two-argument overload always hides the
 * window.
 */
using System.Diagnostics;
using System.IO;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation.Services.Utils;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    internal sealed class ThirdPartyConnectorStarter : IThirdPartyConnectorStarter
    {
        private readonly IJsonService apiConfigMaker;
        private readonly IEndPointPathMaker pathMaker;
        private readonly IThirdPartyConstants constants;
        private readonly IEventService eventService;
        private readonly IProcessService processService;

        public ThirdPartyConnectorStarter(IJsonService apiConfigMaker, IEndPointPathMaker pathMaker, IThirdPartyConstants constants, IEventService eventService, IProcessService processService)
        {
            this.apiConfigMaker = apiConfigMaker;
            this.pathMaker = pathMaker;
            this.constants = constants;
            this.eventService = eventService;
            this.processService = processService;
        }

        /// <summary>
        /// The settings file is written before the process starts, so the path on the command line
        /// already points to an existing file. The executable name comes from the constants and is
        /// joined to the given folder, which also serves as the working directory.
        /// </summary>
        public Process Start(ApiCommunicatorSettings config, string thirdPartyDllFullPath, bool shouldHideWindow)
        {
            this.eventService.Trace();
            string settingsPath = pathMaker.DeterminePathForConnectorSettings(config);
            apiConfigMaker.WriteJson(settingsPath, config);
            
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = Path.Combine(thirdPartyDllFullPath, constants.ThirdPartyConnectorExeFileName),
                Arguments = EscapeArgumentsString(settingsPath),
                WindowStyle = shouldHideWindow ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                WorkingDirectory = thirdPartyDllFullPath
            };
            
            this.eventService.Info("Starting " + startInfo.FileName + " with arguments " + startInfo.Arguments);
            return processService.Start(startInfo);
        }

        public Process Start(ApiCommunicatorSettings settings, string thirdPartyConnectorExecutableFolder)
        {
            return Start(settings, thirdPartyConnectorExecutableFolder, true);
        }
        
        /// <summary>
        /// Wraps the path in double quotes so that a path containing spaces, such as C:\Temp
        /// Dir\s.json, reaches the process as one argument.
        /// </summary>
        private string EscapeArgumentsString(string inputJsonPath)
        {
            return "\"" + inputJsonPath + "\"";
        }
    }
}
