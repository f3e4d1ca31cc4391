using System;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public interface IProcessMonitorService
    {
        /// <summary>
        /// Checks every <paramref name="pollingIntervalInMilliseconds"/> whether process
        /// <paramref name="processId"/> still runs; once it does not, calls <paramref name="onExit"/> once.
        /// </summary>
        void MonitorProcess(int processId, Action onExit, int pollingIntervalInMilliseconds);
    }
}
