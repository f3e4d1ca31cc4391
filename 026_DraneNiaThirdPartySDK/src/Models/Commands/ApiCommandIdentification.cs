using System;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// Names a command: its id and its type.
    /// </summary>
    public sealed class ApiCommandIdentification
    {
        private static readonly Guid ThirdPartyReady = new Guid("5B1E36F0-6C0B-4F59-9D2A-0D8E7C4A1F21");

        [JsonConstructor]
        public ApiCommandIdentification(Guid id, string type)
        {
            Id = id;
            Type = type;
        }

        [JsonProperty("id")]
        public Guid Id { get; }

        [JsonProperty("type")]
        public string Type { get; }

        /// <summary>Id of the command a connector sends once it is ready.</summary>
        public static Guid ThirdPartyReadyId() => ThirdPartyReady;
    }
}
