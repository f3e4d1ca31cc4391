using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal interface IThirdPartyConnectorService : IDisposable
    {
        void Initialize(ApiCommunicatorSettings configurationInputEndPoint);
        void Start3RdParty(ThirdPartyCommunicatorInput data);
    }
}
