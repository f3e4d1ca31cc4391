using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Models.Commands;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Api
{
    /// <summary>
    /// What the host sends to the connector on the command/response channel: an answer to a
    /// command, a request to start an application, or the request to shut down.
    /// </summary>
    public sealed class ApiEndPointResponse : ApiEndPointBase
    {
        public ApiEndPointResponse(Guid thirdPartyId, ThirdPartyCommunicatorInput startExternalInput) : base(thirdPartyId)
        {
            Type = ApiEndPointResponseType.StartExternalApp;
            StartExternalInput = startExternalInput;
        }

        public ApiEndPointResponse(Guid thirdPartyId, ApiEndPointResponseType type) : base(thirdPartyId)
        {
            Type = type;
        }

        public ApiEndPointResponse(Guid thirdPartyId, ApiResponse api) : base(thirdPartyId)
        {
            Type = ApiEndPointResponseType.Api;
            Api = api;
        }

        /// <summary>For the serializer, which fills the properties afterwards.</summary>
        private ApiEndPointResponse() : this(Guid.NewGuid(), ApiEndPointResponseType.Api)
        {
        }

        [JsonProperty("type")]
        public ApiEndPointResponseType Type { get; private set; }

        [JsonProperty("start-external-input")]
        public ThirdPartyCommunicatorInput StartExternalInput { get; private set; }

        [JsonProperty("api")]
        public ApiResponse Api { get; private set; }
    }
}
