/*
 * Passes process queries and actions straight to System.Diagnostics.Process. A null, never-started
 * or exited process counts as not running.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public sealed class ProcessService : IProcessService
    {
        public Process GetCurrentProcess() => Process.GetCurrentProcess();

        public int GetCurrentProcessId() => Process.GetCurrentProcess().Id;

        public void Kill(Process process)
        {
            if (!IsProcessExecuting(process))
                return;
            try
            {
                process.Kill();
                // Waits at most 5000 ms for the exit, and the method returns either way.
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
                // ended between the check and the kill
            }
        }

        public bool IsProcessExecuting(Process process)
        {
            try
            {
                return process != null && !process.HasExited;
            }
            catch (InvalidOperationException)
            {
                // HasExited throws InvalidOperationException for a Process object with no started
                // process behind it, and that counts as not running.
                return false;
            }
        }

        public Process GetProcessByName(string processName)
        {
            return Process.GetProcessesByName(processName).FirstOrDefault(IsProcessExecuting);
        }

        public Process Start(ProcessStartInfo startInfo) => Process.Start(startInfo);
    }
}
