/*
 * Runs an external interop executable, picked by the bitness in a version string, with a command
 * word followed by quoted arguments, and returns 0 or -1. Run puts the version's base path first
 * in the caller's list and picks the command word by action type. RunProcess then starts the
 * process with redirected streams and blocks until it exits. Each output line goes to the status
 * reporter. A stdout line "Success" sets a shared flag, a stderr line "Failed" clears it, and the
 * flag read after exit becomes the result. The flag and process fields are overwritten on each
 * run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ralnelix.Tek.Interfaces;
using Ralnelix.Tek.Utilities;

namespace Ralnelix.Tortetra.IO.TortetraInterop
{
    public class ProcessRunner
    {
        #region Fields

        /// <summary>
        /// Command word sent by RunExport, so it goes with ActionType.Export.
        /// </summary>
        public const string GetTortetraModelCommand = "update";

        /// <summary>
        /// Command word sent by RunImport, used for every action other than Export.
        /// </summary>
        public const string LoadTortetraFileCommand = "export";
        private Process _process;
        /// <summary>
        /// Written by the stream handlers on their callback threads and read once the process has
        /// exited.
        /// </summary>
        private bool _success;

        #endregion

        public ProcessRunner(IStatusReporterService statusReporter)
        {
            StatusReporter = statusReporter;
        }

        #region Properties

        public IStatusReporterService StatusReporter { get; set; }

        #endregion

        public int Run(ActionType actionType, List<string> parameters, TortetraVersion tortetraVersion)
        {
            string exePath = GetExecutablePath(tortetraVersion);

            // This changes the caller's list, so the base path becomes the first quoted argument
            // after the command word.
            parameters.Insert(0, tortetraVersion.BasePath);

            // Any action other than Export goes to RunImport.
            return actionType == ActionType.Export ? RunExport(parameters, exePath) : RunImport(parameters, exePath);
        }

        private string GetExecutablePath(TortetraVersion tortetraVersion)
        {
            string dir = Locations.GetTortetraInteropAssembliesPath();

            string[] segments = tortetraVersion.Version.Split('.');
            if (segments.Length == 4 && segments[3].Equals("64"))
            {
                return new List<string>
                {
                    dir,
                    "x64",
                    "TORTETRAEngineerInterop.exe"
                }.Aggregate(Path.Combine);
            }

            return new List<string>
            {
                dir,
                "x86",
                "TORTETRAEngineerInterop.exe"
            }.Aggregate(Path.Combine);
        }

        private int RunImport(List<string> parameters, string exePath)
        {
            // Each step appends a space, the quoted argument and another space, so arguments are
            // separated by two spaces; TrimEnd drops only the last one. For base path C:\T and
            // file a.fem the result is: export "C:\T"  "a.fem".
            string processParameters = parameters
                .Aggregate(LoadTortetraFileCommand, (x, y) => x + " " + QuoteArgument(y) + " ")
                .TrimEnd();

            return RunProcess(processParameters, exePath);
        }

        private int RunExport(List<string> parameters, string exePath)
        {
            string processParameters = parameters
                .Aggregate(GetTortetraModelCommand, (x, y) => x + " " + QuoteArgument(y) + " ")
                .TrimEnd();

            return RunProcess(processParameters, exePath);
        }

        private static string QuoteArgument(string value)
        {
            // A null argument becomes an empty quoted argument "".
            value = value ?? string.Empty;
            // Trailing backslashes are doubled so the closing quote is not read as an escaped
            // quote: C:\dir\ becomes "C:\dir\\", which parses back to C:\dir\.
            int trailing = value.Length - value.TrimEnd('\\').Length;
            return "\"" + value + new string('\\', trailing) + "\"";
        }

        private int RunProcess(string parameters, string exePath)
        {
            // Reset so that a flag from an earlier run on this instance cannot carry over.
            _success = false;
            _process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = exePath,
                    Arguments = parameters,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = false
                }
            };
            // Handlers are attached before Start, and both asynchronous reads begin after it;
            // redirection needs UseShellExecute false.
            _process.ErrorDataReceived += OnErrorDataReceived;
            _process.OutputDataReceived += OnOutputDataReceived;
            _process.Start();
            _process.BeginErrorReadLine();
            _process.BeginOutputReadLine();

            Task.Factory.StartNew(() => _process.WaitForExit()).WaitWithPumping();

            // Only the flag counts, not the exit code: a run that prints no "Success" line returns
            // -1 even if the process exited normally.
            return _success ? 0 : -1;
        }

        private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Only a whole line equal to "Success", in any case, sets the flag; null Data marks
            // the end of the stream and is skipped.
            if (e.Data != null && e.Data.Equals("Success", StringComparison.OrdinalIgnoreCase))
                _success = true;

            if (e.Data != null)
                StatusReporter.LogStatus(e.Data);
        }

        private void OnErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // This clears a success seen earlier, so the result depends on which of the two lines
            // was handled last.
            if (e.Data != null && e.Data.Equals("Failed", StringComparison.OrdinalIgnoreCase))
                _success = false;

            if (e.Data != null)
                StatusReporter.ReportError(e.Data);
        }
    }
}
