using System;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// One side of a file channel: reads <typeparamref name="TRead"/> files, writes <typeparamref name="TWrite"/> files.
    /// </summary>
    public interface IApiCommunicator<TRead, TWrite> : IDisposable
    {
        void Init(ApiCommunicatorSettings configurationInput, Action<TRead> userCallback);

        void Execute(TWrite data);
    }

    /// <summary>
    /// One side of the message file channel.
    /// </summary>
    public interface IApiCommunicator : IDisposable
    {
        event ApiMessageReceivedHandler MessageReceived;

        void Send(IApiMessage message);
    }

    /// <summary>
    /// The connector's side of the message channel with one third party application.
    /// </summary>
    public interface IThirdPartyApiCommunicator : IApiCommunicator
    {
    }
}
