using System;
using DraneNia.ThirdParty.Business.Implementation.Models.Api;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;
using DraneNia.ThirdParty.SDK.Models.Commands;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>
    /// The connector's command/response channel with one third party application, which it starts.
    /// </summary>
    internal interface IThirdPartyCommunicator : IDisposable
    {
        bool IsWorking();
        void Start(ThirdPartyCommunicatorInput input, Action<ApiCommand> onThirdPartyCommand);
        void WriteResponse(ApiEndPointResponse response);
    }
}
