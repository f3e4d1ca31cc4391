/*
 * Hands each message file that appears in one folder to a handler once, on a background polling
 * thread. Start launches that thread once per instance. Stop sets the shared event, which both
 * paces the polling and ends it. A file is removed before its content is handed on, so a failing
 * handler is not given the same file again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// Polls the folder on its own thread. Files of the prefix are taken in name order (the writer
    /// names them by time); each is read, deleted, and then handed on, so it is read once.
    /// </summary>
    public sealed class FolderMonitor : IFolderMonitor
    {
        private const int PollingIntervalInMilliseconds = 50;
        private readonly IApiLogger logger;
        private readonly ManualResetEventSlim stopped = new ManualResetEventSlim(false);
        private Thread thread;

        public FolderMonitor(IApiLogger logger)
        {
            this.logger = logger;
        }

        public void Start(string folder, string filePrefix, Action<string> onFileContent)
        {
            // A second Start throws, also after Stop, since the thread field is never cleared.
            if (thread != null)
                throw new InvalidOperationException("The folder monitor is already started.");
            // A background thread does not keep the process alive at exit.
            thread = new Thread(() => Poll(folder, filePrefix, onFileContent)) { IsBackground = true, Name = "FolderMonitor " + filePrefix };
            thread.Start();
        }

        public void Stop()
        {
            stopped.Set();
            // A handler may stop its own monitor; it then ends after the handler returns.
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join(2000);
        }

        private void Poll(string folder, string filePrefix, Action<string> onFileContent)
        {
            // Wait returns true as soon as Stop sets the event, which ends the loop; otherwise it
            // times out after 50 ms and a scan runs.
            while (!stopped.Wait(PollingIntervalInMilliseconds))
            {
                string[] files;
                try
                {
                    // Ordinal order matches the fixed-width time and counter the writer puts in
                    // the names, so older files are handed on first.
                    files = Directory.GetFiles(folder, filePrefix + "*.json").OrderBy(x => x, StringComparer.Ordinal).ToArray();
                }
                catch (IOException)
                {
                    // A missing or unreadable folder skips this round, and the next scan tries
                    // again.
                    continue;
                }

                foreach (var file in files)
                {
                    if (stopped.IsSet)
                        return;
                    string content;
                    try
                    {
                        content = File.ReadAllText(file);
                        // If the delete fails after a successful read, this content is dropped and
                        // the file is read again on a later scan.
                        File.Delete(file);
                    }
                    catch (IOException error)
                    {
                        logger.Error($"Cannot take '{file}' yet: {error.Message}");
                        continue;
                    }

                    try
                    {
                        onFileContent(content);
                    }
                    catch (Exception error)
                    {
                        logger.Error($"Handling '{Path.GetFileName(file)}' failed: {error}");
                    }
                }
            }
        }
    }
}
