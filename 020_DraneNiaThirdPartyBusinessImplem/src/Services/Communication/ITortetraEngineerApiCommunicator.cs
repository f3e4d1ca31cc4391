using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// The message channel between the host and the connector (each side has its own class).
    /// </summary>
    internal interface ITortetraEngineerApiCommunicator : IApiCommunicator
    {
        void Initialize(ApiCommunicatorSettings settings);
    }
}
