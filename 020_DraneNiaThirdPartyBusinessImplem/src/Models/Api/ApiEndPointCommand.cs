/*
 * Pairs an ApiCommand with the id of the third party it concerns; Newtonsoft.Json writes them
 * under "third-party-id" and "api".
 */
using System;
using Newtonsoft.Json;
using DraneNia.ThirdParty.SDK.Models.Commands;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Api
{
    public sealed class ApiEndPointCommand : ApiEndPointBase
    {
        [JsonIgnore]
        public const string FileStart = "api_end_point_command_";

        public ApiEndPointCommand(Guid thirdPartyId, ApiCommand api) : base(thirdPartyId)
        {
            Api = api;
        }

        /// <summary>
        /// Uses a fresh Guid because the base constructor rejects an empty id; CreateDefault
        /// reaches it.
        /// </summary>
        private ApiEndPointCommand() : this(Guid.NewGuid(), ApiCommand.CreateDefault())
        {
        }

        internal static ApiEndPointCommand CreateDefault()
        {
            return new ApiEndPointCommand();
        }

        [JsonProperty("api")]
        public ApiCommand Api { get; private set; }
    }
}
