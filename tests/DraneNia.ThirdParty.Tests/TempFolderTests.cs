using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Tests
{
    /// <summary>Each test works in a temp folder of its own, removed afterwards.</summary>
    public abstract class TempFolderTests : IDisposable
    {
        protected readonly string temp = Path.Combine(Path.GetTempPath(), "ThirdPartyTests_" + Guid.NewGuid().ToString("N"));

        protected TempFolderTests() => Directory.CreateDirectory(temp);

        public void Dispose()
        {
            try { Directory.Delete(temp, true); } catch (IOException) { }
        }

        /// <summary>Read, Write and Temp folders in the temp folder, written by <paramref name="processId"/>.</summary>
        protected ApiCommunicatorSettings Settings(int processId)
        {
            return new ApiCommunicatorSettings(Path.Combine(temp, "Read"), Path.Combine(temp, "Write"), Path.Combine(temp, "Temp"), processId);
        }

        protected static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(seconds))
            {
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return condition();
        }
    }
}
