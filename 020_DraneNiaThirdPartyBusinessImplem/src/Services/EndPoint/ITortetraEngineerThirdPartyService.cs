using System;
using System.Diagnostics;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.EndPoint;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Commands;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    /// <summary>
    /// The host's end point: starts the connector, starts applications through it and passes
    /// commands and messages both ways. Made by <see cref="ThirdPartyServices"/>.
    /// </summary>
    public interface ITortetraEngineerThirdPartyService : IDisposable
    {
        Process? ThirdPartyConnectorProcess { get; }
        TortetraEngineerThirdPartyServiceExecutionContext Initialize(TortetraEngineerThirdPartyServiceSettings? settings);
        bool StartExternalApp(string externalAppConfigurationJsonFile);
        bool StartExternalApp(ExternalAppConfig config);
        bool HasPendingRequests();
        ApiEndPointCommand TryDequeue();
        void Execute(ApiEndPointResponse response);
        bool HasPendingMessages();
        IApiMessage? GetNextMessage();
        void SendResponse(IApiMessage message);
    }
}
