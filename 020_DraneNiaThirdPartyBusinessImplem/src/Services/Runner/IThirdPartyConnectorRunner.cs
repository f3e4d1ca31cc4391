using System;
using System.Threading.Tasks;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Runner
{
    /// <summary>
    /// Runs the connector until the given task ends: 1, or -1 when it cannot start.
    /// </summary>
    public interface IThirdPartyConnectorRunner : IDisposable
    {
        Task<int> RunAsync(ApiCommunicatorSettings settings, Func<Task<object>> awaitableTask);
    }
}
