using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// The message channel over the file transport: messages read are raised as
    /// <see cref="MessageReceived"/>, <see cref="Send"/> writes one.
    /// </summary>
    public abstract class ApiMessageCommunicator : ApiCommunicatorBase<IApiMessage, IApiMessage>, IApiCommunicator
    {
        protected const string RequestFilePrefix = "api_message_request_";
        protected const string ResponseFilePrefix = "api_message_response_";

        protected ApiMessageCommunicator(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
        {
        }

        public event ApiMessageReceivedHandler MessageReceived;

        public void Initialize(ApiCommunicatorSettings settings)
        {
            Init(settings, message => MessageReceived?.Invoke(this, message));
        }

        public void Send(IApiMessage message) => Execute(message);
    }

    /// <summary>
    /// The side that was started with the settings (an application, or the connector towards the
    /// host): reads <see cref="ApiCommunicatorSettings.ReadFolder"/>, writes requests to
    /// <see cref="ApiCommunicatorSettings.WriteFolder"/>.
    /// </summary>
    public class ApiMessageClientCommunicator : ApiMessageCommunicator
    {
        public ApiMessageClientCommunicator(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
        {
        }

        public override string ReadFolder => configuration?.ReadFolder ?? string.Empty;

        public override string WriteFolder => configuration?.WriteFolder ?? string.Empty;

        protected override string ReadFilePrefix => ResponseFilePrefix;

        protected override string WriteFilePrefix => RequestFilePrefix;
    }

    /// <summary>
    /// The side that wrote the settings and started the other: the folders and prefixes crossed.
    /// </summary>
    public class ApiMessageServerCommunicator : ApiMessageCommunicator
    {
        public ApiMessageServerCommunicator(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
        {
        }

        public override string ReadFolder => configuration?.WriteFolder ?? string.Empty;

        public override string WriteFolder => configuration?.ReadFolder ?? string.Empty;

        protected override string ReadFilePrefix => RequestFilePrefix;

        protected override string WriteFilePrefix => ResponseFilePrefix;
    }
}
