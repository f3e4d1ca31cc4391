using System.Threading.Tasks;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.Business.ThirdPartyConnector
{
    /// <summary>
    /// The connector program, started by the host's end point with the path of its settings file.
    /// It runs until the host kills it, or until it sees the host is gone and ends itself.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var settings = new JsonService().ReadJson<ApiCommunicatorSettings>(args[0]);
            using (var runner = ThirdPartyServices.CreateThirdPartyConnectorRunner(new EventService()))
                return runner.RunAsync(settings, () => new TaskCompletionSource<object>().Task).GetAwaiter().GetResult();
        }
    }
}
