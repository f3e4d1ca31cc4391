/*
 * Carries the outcome of initializing the third-party service: the communicator settings, the
 * service settings in use, and whether the caller must recreate the service.
 */
using DraneNia.ThirdParty.Business.Implementation.Models.EndPoint;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    public sealed class TortetraEngineerThirdPartyServiceExecutionContext
    {
        /// <summary>
        /// Only code in the same assembly can create it, and all three values are fixed at
        /// construction.
        /// </summary>
        internal TortetraEngineerThirdPartyServiceExecutionContext(ApiCommunicatorSettings? apiConfiguration, TortetraEngineerThirdPartyServiceSettings? settings, bool isRecreationNeeded)
        {
            this.ApiConfiguration = apiConfiguration;
            this.Settings = settings;
            this.IsRecreationNeeded = isRecreationNeeded;
        }

        public ApiCommunicatorSettings? ApiConfiguration { get; }
        public TortetraEngineerThirdPartyServiceSettings? Settings { get; }
        public bool IsRecreationNeeded { get; }
    }
}
