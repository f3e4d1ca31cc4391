using DraneNia.ThirdParty.SDK.Commands;

namespace DraneNia.ThirdParty.SDK.Delegates
{
    /// <summary>Handles a message read from the message file channel.</summary>
    public delegate void ApiMessageReceivedHandler(object sender, IApiMessage message);
}
