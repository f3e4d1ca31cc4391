using System;
using CSInfrastructure.CodeContracts;
using Newtonsoft.Json;
using DraneNia.ThirdParty.SDK.Models.Commands;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Api
{
    public abstract class ApiEndPointBase : ApiBase
    {
        protected ApiEndPointBase(Guid thirdPartyId)
        {
            // An empty Guid is rejected, so every endpoint message carries a real third party id.
            ThirdPartyId = Guard.IsNotEmpty(thirdPartyId, nameof(thirdPartyId));
        }

        /// <summary>
        /// Public identifier of the third party application
        /// </summary>
        /// <remarks>To avoid sending back unnecessary data, we don't pass the third party process
        /// anymore. This was only necessary when we had multiple 3rd parties talking to the
        /// same Tortetra process, not anymore !</remarks>
        [JsonProperty("third-party-id")]
        public Guid ThirdPartyId { get; private set; }
    }
}
