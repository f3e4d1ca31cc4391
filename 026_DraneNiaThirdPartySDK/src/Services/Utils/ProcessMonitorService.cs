/*
 * Watches a process by id on a timer and calls onExit once after the process is gone. A process id
 * that no longer exists also counts as gone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public sealed class ProcessMonitorService : IProcessMonitorService
    {
        // The timers are kept here so the collector does not end a watch.
        private readonly List<Timer> timers = new List<Timer>();

        public void MonitorProcess(int processId, Action onExit, int pollingIntervalInMilliseconds)
        {
            var done = 0;
            Timer timer = null;
            // The timer is created with no due time, so the callback cannot run before timer is
            // assigned and listed; the Change call at the end starts it.
            timer = new Timer(_ =>
            {
                // Exchange is reached only after the process is seen stopped, and it lets only the
                // first of any overlapping callbacks through.
                if (IsRunning(processId) || Interlocked.Exchange(ref done, 1) == 1)
                    return;
                lock (timers)
                {
                    timers.Remove(timer);
                    timer.Dispose();
                }
                onExit();
            });
            lock (timers)
                timers.Add(timer);
            timer.Change(pollingIntervalInMilliseconds, pollingIntervalInMilliseconds);
        }

        private static bool IsRunning(int processId)
        {
            try
            {
                using (var process = Process.GetProcessById(processId))
                    return !process.HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
