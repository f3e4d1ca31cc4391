using System;
using System.IO;
using System.Threading;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// Writes the file in the temp folder and then moves it into the write folder, so a reader
    /// never sees half a file. Names start with the prefix, then time and a running number, so
    /// name order is writing order.
    /// </summary>
    public sealed class ApiFileWriter : IApiFileWriter
    {
        private static int counter;

        public void Write(string tempFolder, string writeFolder, string filePrefix, string content)
        {
            var name = $"{filePrefix}{DateTime.UtcNow:yyyyMMddHHmmssfffffff}_{Interlocked.Increment(ref counter):D8}_{Guid.NewGuid():N}.json";
            var tempPath = Path.Combine(tempFolder, name + ".tmp");
            var finalPath = Path.Combine(writeFolder, name);
            File.WriteAllText(tempPath, content);
            File.Move(tempPath, finalPath);
        }
    }
}
