// Stand-in for an outside (third party) application, which the connector starts as
// `ThirdPartyApp.exe "<ThirdPartyExeInput.json>"`. It reads its input file,
// registers itself through the SDK's message channel and waits for the answer, then sends one
// command on the command channel and waits for its response. It writes both answers
// (RegisterResponse.json, CommandResponse.json) to its working folder. It ends when answered,
// after 60 s of waiting, or when the connector it was started by is gone.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Models.Commands;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;
using Newtonsoft.Json;

namespace ThirdPartyApp
{
    internal static class Program
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        private static int Main(string[] args)
        {
            if (args.Length < 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("Usage: ThirdPartyApp.exe \"<input json file>\"");
                return -1;
            }

            var jsonService = new JsonService();
            var settings = jsonService.ReadJson<ApiCommunicatorSettings>(args[0]);
            new ProcessMonitorService().MonitorProcess(settings.CommunicatorProcessId, () => Environment.Exit(2), 1000);

            // The connector names the working folder after the application's id.
            var workingFolder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            var id = Guid.TryParse(Path.GetFileName(workingFolder), out var folderId) ? folderId : Guid.NewGuid();

            var registered = new TaskCompletionSource<RegisterCommand>();
            var answered = new TaskCompletionSource<ApiResponse>();
            var command = new ApiCommand(new ApiCommandIdentification(Guid.NewGuid(), "StandInCommand"));
            using (var messages = new ApiMessageClientCommunicator(new FolderMonitor(new ConsoleLogger()), new ApiFileWriter()))
            using (var commands = new CommandCommunicator(new FolderMonitor(new ConsoleLogger()), new ApiFileWriter()))
            {
                messages.MessageReceived += (sender, message) =>
                {
                    Console.WriteLine("Received: " + message);
                    if (message is RegisterCommand register && register.Status == ApiMessageStatus.Finished)
                        registered.TrySetResult(register);
                };
                messages.Initialize(settings);
                commands.Init(settings, response =>
                {
                    if (response.Api?.Source?.Identification?.Id == command.Identification.Id)
                        answered.TrySetResult(response.Api);
                });

                messages.Send(new RegisterCommand(ApiMessageSource.ThirdPartyApplication, id, "ThirdPartyApp", workingFolder, Assembly.GetEntryAssembly().Location));
                if (!registered.Task.Wait(Timeout))
                {
                    Console.Error.WriteLine("No answer to the registration.");
                    return 1;
                }
                jsonService.WriteJson(Path.Combine(workingFolder, "RegisterResponse.json"), registered.Task.Result);

                commands.Execute(command);
                if (!answered.Task.Wait(Timeout))
                {
                    Console.Error.WriteLine("No response to the command.");
                    return 1;
                }
                Console.WriteLine($"Response to {command.Identification.Type}: {answered.Task.Result.Status}");
                jsonService.WriteJson(Path.Combine(workingFolder, "CommandResponse.json"), answered.Task.Result);
            }
            return 0;
        }

        /// <summary>The command channel: commands go to the write folder, responses come from the read folder.</summary>
        private sealed class CommandCommunicator : ApiCommunicatorBase<CommandResponse, ApiCommand>
        {
            public CommandCommunicator(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
            {
            }

            public override string ReadFolder => configuration?.ReadFolder ?? string.Empty;

            public override string WriteFolder => configuration?.WriteFolder ?? string.Empty;

            protected override string ReadFilePrefix => "api_response_";

            protected override string WriteFilePrefix => "api_command_";
        }

        /// <summary>The part of the connector's response file this application reads.</summary>
        private sealed class CommandResponse
        {
            [JsonProperty("api")]
            public ApiResponse Api { get; set; }
        }

        private sealed class ConsoleLogger : IApiLogger
        {
            public LogEventHandler Error => Write;

            private static void Write(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
            {
                Console.Error.WriteLine(message);
            }
        }
    }
}
