using DraneNia.ThirdParty.SDK.Services.Communication;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Communication
{
    /// <summary>The host's end of the message channel with the connector.</summary>
    internal sealed class TortetraEngineerApiCommunicatorEndPoint : ApiMessageServerCommunicator, ITortetraEngineerApiCommunicator
    {
        public TortetraEngineerApiCommunicatorEndPoint(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
        {
        }
    }

    /// <summary>The connector's end of the message channel with the host.</summary>
    internal sealed class TortetraEngineerApiCommunicatorConnector : ApiMessageClientCommunicator, ITortetraEngineerApiCommunicator
    {
        public TortetraEngineerApiCommunicatorConnector(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
        {
        }
    }

    /// <summary>The connector's end of the message channel with one third party application.</summary>
    internal sealed class ThirdPartyApiCommunicator : ApiMessageServerCommunicator, IThirdPartyApiCommunicator
    {
        public ThirdPartyApiCommunicator(IFolderMonitor folderMonitor, IApiFileWriter writer) : base(folderMonitor, writer)
        {
        }
    }
}
