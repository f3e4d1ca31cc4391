using DraneNia.ThirdParty.SDK.Commands.Enums;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// The answer to an <see cref="ApiCommand"/>: the command it answers and how it ended.
    /// </summary>
    public sealed class ApiResponse : ApiBase
    {
        [JsonConstructor]
        public ApiResponse(ApiCommand source, ApiMessageStatus status)
        {
            Source = source;
            Status = status;
        }

        [JsonProperty("source")]
        public ApiCommand Source { get; }

        [JsonProperty("status")]
        public ApiMessageStatus Status { get; }
    }
}
