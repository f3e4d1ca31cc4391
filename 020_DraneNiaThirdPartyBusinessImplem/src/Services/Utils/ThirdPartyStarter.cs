/*
 * Starts the third-party application for a given input and id. It first writes the API settings as
 * JSON into the id's working folder. It then reuses a process found by the executable's name, or
 * starts a new one whose arguments are the quoted JSON path and any extra parameters. Checking and
 * killing a process are passed straight to the process service.
 */
using System.Diagnostics;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Services.Utils;
using System.IO;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal sealed class ThirdPartyStarter : IThirdPartyStarter
    {
        private readonly IJsonService jsonService;
        private readonly IThirdPartyPathMaker pathMaker;
        private readonly IProcessService processService;
        private readonly IEventService eventService;

        public ThirdPartyStarter(IJsonService jsonService, IThirdPartyPathMaker pathMaker, IProcessService processService, IEventService eventService)
        {
            this.jsonService = jsonService;
            this.pathMaker = pathMaker;
            this.processService = processService;
            this.eventService = eventService;
        }

        public Process StartThirdParty(ThirdPartyCommunicatorInput input, string uniqueId)
        {
            // 3rd party generated assets
            var inputJsonFullPath = pathMaker.ThirdPartyExeInputJson(input, uniqueId);

            // write the input json for 3rd party within 3rd party's directory
            jsonService.WriteJson(inputJsonFullPath, pathMaker.CreateApiConfiguration(input, uniqueId));

            // The lookup uses the file name without extension, e.g. C:\apps\Tool.exe becomes Tool.
            // The JSON above is written even when an existing process is reused.
            var processName = Path.GetFileNameWithoutExtension(input.ExeFullPath);
            var process = processService.GetProcessByName(processName);
            if (process == null)
            {
                // For input path D:\w\abc\ThirdPartyExeInput.json and extra parameters -x, the
                // argument string is "D:\w\abc\ThirdPartyExeInput.json" -x; UseShellExecute true
                // launches through the shell.
                process = processService.Start(new ProcessStartInfo(input.ExeFullPath, PrepareInputPath(inputJsonFullPath) + PrepareAdditionalCommandLineParams(input.AdditionalCommandLineParams))
                {
                    CreateNoWindow = false,
                    UseShellExecute = true
                });
                // A null result from Start is logged as an error and returned as null.
                if (process == null)
                {
                    eventService.Publish(LogEvent.Error($"Failed to start third party application '{input.ExeFullPath}'"));
                    return null;
                }
            }

            return process;
        }

        private string PrepareInputPath(string inputJsonPath)
        {
            // The surrounding quotes keep a path that contains spaces as a single argument.
            return "\"" + inputJsonPath + "\"";
        }

        private string PrepareAdditionalCommandLineParams(string additionalCommandLineParams)
        {
            // Null or blank extra parameters add nothing, so the argument string gets no trailing
            // space.
            if (!string.IsNullOrWhiteSpace(additionalCommandLineParams))
            {
                return " " + additionalCommandLineParams;
            }

            return string.Empty;
        }

        public bool IsExecutingProcessWorking(Process thirdPartyProcess)
        {
            return processService.IsProcessExecuting(thirdPartyProcess);
        }

        public void KillWorkingProcess(Process thirdPartyProcess)
        {
            processService.Kill(thirdPartyProcess);
        }
    }
}
