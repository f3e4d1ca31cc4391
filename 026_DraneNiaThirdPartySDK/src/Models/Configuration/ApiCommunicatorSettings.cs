using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Configuration
{
    /// <summary>
    /// The folders one side of a file channel works in, and the id of the process it watches.
    /// The process started with these settings reads <see cref="ReadFolder"/> and writes
    /// <see cref="WriteFolder"/>; the side that started it uses the two folders crossed.
    /// </summary>
    public sealed class ApiCommunicatorSettings
    {
        [JsonConstructor]
        public ApiCommunicatorSettings(string readFolder, string writeFolder, string tempFolder, int communicatorProcessId)
        {
            ReadFolder = readFolder;
            WriteFolder = writeFolder;
            TempFolder = tempFolder;
            CommunicatorProcessId = communicatorProcessId;
        }

        public string ReadFolder { get; }

        public string WriteFolder { get; }

        /// <summary>Messages are written here first and then moved whole into the write folder.</summary>
        public string TempFolder { get; }

        /// <summary>Id of the process that wrote these settings.</summary>
        public int CommunicatorProcessId { get; }
    }
}
