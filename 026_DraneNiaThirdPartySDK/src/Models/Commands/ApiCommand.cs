using System;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// A command on the command/response file channel.
    /// </summary>
    public sealed class ApiCommand : ApiBase
    {
        [JsonConstructor]
        public ApiCommand(ApiCommandIdentification identification)
        {
            Identification = identification;
        }

        [JsonProperty("identification")]
        public ApiCommandIdentification Identification { get; }

        /// <summary>A command with a fresh id and no type.</summary>
        public static ApiCommand CreateDefault()
        {
            return new ApiCommand(new ApiCommandIdentification(Guid.NewGuid(), string.Empty));
        }
    }
}
