/*
 * Launches the Tortetra interop executable for an import or an export, builds its quoted command
 * line, and passes the child's output lines on as status and errors. Run picks the x86 or x64
 * executable from the version string, puts the version's base path first among the arguments and
 * hands the command line to RunProcess. RunProcess blocks until the child exits, while the output
 * handlers set the shared _success flag that decides the return code of 0 or -1. Because _process
 * and _success are instance fields, one instance runs one process at a time.
 */
namespace Ralnelix.Tek.Core.TortetraExchange
{
    using Ralnelix.Tek.Interfaces;
    using Ralnelix.Structural.DataExchange.Enums;
    using Ralnelix.Tek.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    public class ProcessRunner
    {
        public const string GetTortetraModelCommand = "update";
        public const string LoadTortetraFileCommand = "export";

        private Process _process;
        private bool _success;

        public ProcessRunner(IStatusReporterService statusReporter)
        {
            this.StatusReporter = statusReporter;
        }

        public IStatusReporterService StatusReporter { get; set; }

        public int Run(ActionType actionType, List<string> parameters, TortetraVersion tortetraVersion)
        {
            var appExePath = this.GetExecutablePath(tortetraVersion);
            // The insert changes the caller's list, so the base path becomes the first quoted
            // argument and the caller sees the list changed.
            parameters.Insert(0, tortetraVersion.BasePath);

            // Export sends the command held in GetTortetraModelCommand; every other action type
            // takes the import path with LoadTortetraFileCommand.
            if (actionType == ActionType.Export)
            {
                return this.RunExport(parameters, appExePath);
            }

            return this.RunImport(parameters, appExePath);
        }

        private string GetExecutablePath(TortetraVersion tortetraVersion)
        {
            var assembliesPath = Locations.GetTortetraInteropAssembliesPath();
            var is64bit = tortetraVersion.Version.Split('.');
            bool isTortetra64bitEnvironment = is64bit.Length == 4 && is64bit[3].Equals("64");

            return isTortetra64bitEnvironment
                ? new List<string> { assembliesPath, "x64", "TORTETRAEngineerInterop.exe" }.Aggregate(Path.Combine)
                : new List<string> { assembliesPath, "x86", "TORTETRAEngineerInterop.exe" }.Aggregate(Path.Combine);
        }

        private int RunImport(List<string> parameters, string exePath)
        {
            // Each argument is escaped, quoted and padded with spaces, so parameters [P, Q] give
            // export "P"  "Q" after TrimEnd; the doubled space between arguments only separates
            // them.
            return this.RunProcess(parameters.Aggregate(LoadTortetraFileCommand, (x, y) => x + " \"" + EscapeArgument(y) + "\" ").TrimEnd(), exePath);
        }

        private int RunExport(List<string> parameters, string exePath)
        {
            return this.RunProcess(parameters.Aggregate(GetTortetraModelCommand,
                (x, y) => x + " \"" + EscapeArgument(y) + "\" ").TrimEnd(), exePath);
        }

        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Backslashes before a quote are doubled and the quote is escaped, so a"b becomes
            // a\"b. Trailing backslashes are doubled, so C:\dir\ becomes C:\dir\\ and does not
            // escape the closing quote that the caller adds.
            var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
        }

        private int RunProcess(string parameters, string exePath)
        {
            // Reset before each run so a previous success cannot carry over.
            this._success = false;

            this._process = new Process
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

            this._process.ErrorDataReceived += this.OnErrorDataReceived;
            this._process.OutputDataReceived += this.OnOutputDataReceived;
            this._process.Start();

            // Asynchronous reads can begin only after Start; the handlers are attached before that
            // so every line reaches them.
            this._process.BeginErrorReadLine();
            this._process.BeginOutputReadLine();

            // WaitForExit without a timeout also waits for the redirected streams to end, so
            // _success reflects every output line when it is checked. The wait runs on a task and
            // is blocked on through WaitWithPumping.
            Task.Factory.StartNew(() => this._process.WaitForExit()).WaitWithPumping();

            if (!this._success)
            {
                return -1;
            }

            return 0;
        }

        private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A stdout line equal to Success, ignoring case, marks the run successful; without
            // such a line the run returns -1.
            if (e.Data != null && e.Data.Equals("Success", StringComparison.OrdinalIgnoreCase))
            {
                this._success = true;
            }

            if (e.Data != null)
            {
                // Null Data marks the end of the stream and is not logged.
                this.StatusReporter.LogStatus(e.Data);
            }
        }

        private void OnErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A Failed line on stderr clears the flag, so whichever of Success or Failed is
            // handled last decides the result.
            if (e.Data != null && e.Data.Equals("Failed", StringComparison.OrdinalIgnoreCase))
            {
                this._success = false;
            }

            if (e.Data != null)
            {
                this.StatusReporter.ReportError(e.Data);
            }
        }

    }
}
