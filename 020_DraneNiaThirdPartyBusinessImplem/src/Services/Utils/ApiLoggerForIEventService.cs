/*
 * Adapts the event service to the IApiLogger interface. Each of the three properties hands out a
 * delegate to a private method that wraps the message in a LogEvent of the matching level and
 * publishes it. The source member, file and line arrive as parameters and are passed unchanged
 * into the log event.
 */
using CSInfrastructure.Events;
using System.Runtime.CompilerServices;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    /// <summary>
    /// Adapter to TortetraEngineer logging infrastructure.
    /// </summary>
    internal sealed class ApiLoggerForIEventService : IApiLogger
    {
        private readonly IEventService eventService;

        public ApiLoggerForIEventService(IEventService eventService)
        {
            this.eventService = eventService;
        }

        /// <summary>
        /// Each access to Debug, Info or Error converts the method group into a new delegate bound
        /// to this instance.
        /// </summary>
        public LogEventHandler Debug => OnDebug;

        private void OnDebug(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Debug(message, source, sourceFile, sourceLineNumber));
        }

        public LogEventHandler Info => OnInfo;

        private void OnInfo(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Info(message, source, sourceFile, sourceLineNumber));
        }

        public LogEventHandler Error => OnError;

        private void OnError(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1)
        {
            eventService.Publish(LogEvent.Error(message, source, sourceFile, sourceLineNumber));
        }
    }
}
