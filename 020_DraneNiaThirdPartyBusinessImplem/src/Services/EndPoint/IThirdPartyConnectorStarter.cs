/*
 * Contract that starts the connector program from its folder with the given communicator settings
 * and returns its Process.
 */
using System.Diagnostics;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.EndPoint
{
    internal interface IThirdPartyConnectorStarter
    {
        Process Start(ApiCommunicatorSettings settings, string thirdPartyConnectorExecutableFolder);
    }
}
