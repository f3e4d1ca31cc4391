// The host's part of the pipe library: registers the module, serves one command that reports progress,
// and a client that sends the command and prints what comes back. Message-mode named pipes exist on
// Windows only; under Mono the server cannot be created.
using System;
using System.IO.Pipes;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Logging;
using RenraLio.Abstract.Pipe;
using RenraLio.Abstract.PipeInfo;
using RenraLio.Concrete.Pipe;
using RenraLio.Concrete.PipeInfo;
using RenraLio.Module;
using Unity;

namespace RenraLio.Example
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string pipeName = args.Length > 0 ? args[0] : "RenraLioExample";
            string command = args.Length > 1 ? args[1] : "calculate";

            var container = new UnityContainer();
            container.RegisterInstance<ILoggerFacade>(new QuietLogger());
            new RenraLioModule(container).Initialize();

            // Server: every command reports its progress, then answers with the result code.
            IXEP_PipeServer server = container.Resolve<IXEP_PipeServer>();
            server.PipeName = pipeName;
            server.RegistrReadCallBacks((cmd, writer) =>
            {
                if (cmd.Length == 0)
                {
                    return; // the client has gone
                }
                for (int percent = 0; percent <= 100; percent += 50)
                {
                    writer.Write(new OBVOLOR_CommandProgress { ProgressPercentage = percent, Message = cmd });
                }
            });
            server.SetCallBack4ResultCode(() => 3);
            Task listening = Task.Run(() => server.Listen());

            // Client: sends the command, prints progress until the result code arrives.
            using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
            {
                client.Connect(5000);
                client.ReadMode = PipeTransmissionMode.Message;
                var pipe = new OBVOLOR_PipeString(new QuietLogger()) { PipeStream = client };
                pipe.WriteString(command);
                while (true)
                {
                    string reply = pipe.ReadString();
                    if (int.TryParse(reply, out int resultCode))
                    {
                        Console.WriteLine("result code: " + resultCode);
                        break;
                    }
                    var progress = new OBVOLOR_CommandProgress();
                    progress.ReadFromProgressMessage(reply);
                    Console.WriteLine("progress: {0}% {1}", progress.ProgressPercentage, progress.Message);
                }
            }
            listening.Wait();
            return 0;
        }

        private class QuietLogger : ILoggerFacade
        {
            public void Log(string message, Category category, Priority priority)
            {
                if (category == Category.Exception)
                {
                    Console.Error.WriteLine(message);
                }
            }
        }
    }
}
