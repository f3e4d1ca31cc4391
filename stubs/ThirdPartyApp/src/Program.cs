// Stand-in for an outside (third party) application, which the connector starts as
// `ThirdPartyApp.exe "<ThirdPartyExeInput.json>" [application id]`. It reads its input file,
// registers itself through the SDK's message channel, waits for the answer and writes it to
// RegisterResponse.json in its working folder. It ends when answered, after 60 s, or when the
// connector it was started by is gone.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Commands.Enums;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace ThirdPartyApp
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("Usage: ThirdPartyApp.exe \"<input json file>\" [application id]");
                return -1;
            }

            var jsonService = new JsonService();
            var settings = jsonService.ReadJson<ApiCommunicatorSettings>(args[0]);
            new ProcessMonitorService().MonitorProcess(settings.CommunicatorProcessId, () => Environment.Exit(2), 1000);

            // The connector names the working folder after the application's id.
            var workingFolder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            var id = args.Length > 1 ? Guid.Parse(args[1])
                : Guid.TryParse(Path.GetFileName(workingFolder), out var folderId) ? folderId : Guid.NewGuid();

            var answer = new TaskCompletionSource<RegisterCommand>();
            using (var communicator = new ApiMessageClientCommunicator(new FolderMonitor(new ConsoleLogger()), new ApiFileWriter()))
            {
                communicator.MessageReceived += (sender, message) =>
                {
                    Console.WriteLine("Received: " + message);
                    if (message is RegisterCommand register && register.Status == ApiMessageStatus.Finished)
                        answer.TrySetResult(register);
                };
                communicator.Initialize(settings);
                communicator.Send(new RegisterCommand(ApiMessageSource.ThirdPartyApplication, id, "ThirdPartyApp", workingFolder, Assembly.GetEntryAssembly().Location));

                if (!answer.Task.Wait(TimeSpan.FromSeconds(60)))
                {
                    Console.Error.WriteLine("No answer to the registration.");
                    return 1;
                }
            }

            jsonService.WriteJson(Path.Combine(workingFolder, "RegisterResponse.json"), answer.Task.Result);
            return 0;
        }

        private sealed class ConsoleLogger : IApiLogger
        {
            public LogEventHandler Debug => Write;

            public LogEventHandler Info => Write;

            public LogEventHandler Error => Write;

            private static void Write(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
            {
                Console.Error.WriteLine(message);
            }
        }
    }
}
