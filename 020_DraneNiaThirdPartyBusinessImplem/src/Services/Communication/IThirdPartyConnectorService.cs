/*
 * Connector service contract: Initialize takes the communicator settings of the channel, and
 * Dispose releases the service.
 */
using System;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    internal interface IThirdPartyConnectorService : IDisposable
    {
        void Initialize(ApiCommunicatorSettings configurationInputEndPoint);
    }
}
