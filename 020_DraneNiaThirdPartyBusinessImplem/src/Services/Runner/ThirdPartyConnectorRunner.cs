/*
 * Runs the connector service: it initializes the service with the given settings and reports a
 * failure as -1. Otherwise it stays inside RunAsync until the caller-supplied task completes, then
 * returns 1. Dispose releases the service only once, guarded by a flag.
 */
using System;
using System.Threading.Tasks;
using CSInfrastructure.Events;
using DraneNia.ThirdParty.Business.Implementation.Services.Communication;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Runner
{
    internal sealed class ThirdPartyConnectorRunner : IThirdPartyConnectorRunner
    {
        private bool disposed;
        private readonly IThirdPartyConnectorService thirdPartyConnectorService;
        private readonly IEventService eventService;

        /// <summary>
        /// By default this returns the task of a TaskCompletionSource that nothing completes, so
        /// awaiting it would not finish; RunAsync replaces it with the caller's delegate before
        /// awaiting.
        /// </summary>
        private Func<Task<object>> waitForUserInput = () => new TaskCompletionSource<object>().Task;

        public ThirdPartyConnectorRunner(IThirdPartyConnectorService thirdPartyConnectorService, IEventService eventService)
        {
            this.thirdPartyConnectorService = thirdPartyConnectorService;
            this.eventService = eventService;
        }

        public void Dispose()
        {
            eventService.Publish(LogEvent.Trace("-"));
            // The flag makes any Dispose call after the first skip disposing the service again;
            // the trace above is still published each time.
            if (disposed)
            {
                return;
            }

            thirdPartyConnectorService.Dispose();
            disposed = true;
        }


        public async Task<int> RunAsync(ApiCommunicatorSettings settings, Func<Task<object>> awaitableTask)
        {
            waitForUserInput = awaitableTask;

            // Only InvalidOperationException and ArgumentException from Initialize become an error
            // log and -1; any other exception propagates to the caller of RunAsync.
            try
            {
                eventService.Publish(LogEvent.Trace("-"));
                thirdPartyConnectorService.Initialize(settings);
            }
            catch (InvalidOperationException error)
            {
                eventService.Publish(LogEvent.Error($"invalid operation exception: {error.Message}"));
                return -1;
            }
            catch (ArgumentException error)
            {
                eventService.Publish(LogEvent.Error($"argument exception: {error.Message}"));
                return -1;
            }

            eventService.Publish(LogEvent.Info("Initialized and waiting."));
            // Control stays here until the supplied task finishes, and 1 is returned only after
            // that.
            await waitForUserInput();
            return 1;
        }
    }
}
