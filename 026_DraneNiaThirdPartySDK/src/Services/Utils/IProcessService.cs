using System.Diagnostics;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public interface IProcessService
    {
        Process GetCurrentProcess();

        int GetCurrentProcessId();

        /// <summary>Kills the process when it is still running; null is ignored.</summary>
        void Kill(Process process);

        /// <summary>False for null, never started or exited processes.</summary>
        bool IsProcessExecuting(Process process);

        /// <summary>A running process of that name, or null.</summary>
        Process GetProcessByName(string processName);

        Process Start(ProcessStartInfo startInfo);
    }
}
