/*
 * Extends the generic API communicator, typed with ApiEndPointCommand and ApiEndPointResponse as
 * its models, and adds a parameterless OnThirdPartyConnectorReady event for implementations to
 * raise.
 */
using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// The host's command/response channel with the connector.
    /// </summary>
    internal interface IObsoleteCommunicatorForTortetraEngineerWithConnector : IApiCommunicator<ApiEndPointCommand, ApiEndPointResponse>
    {
        event EventHandler OnThirdPartyConnectorReady;
    }
}
