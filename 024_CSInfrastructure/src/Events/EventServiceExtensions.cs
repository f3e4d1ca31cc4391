/*
 * Lets code log through an IEventService. Each method builds a LogEvent of its level with the
 * matching LogEvent factory and publishes it to LogEvent subscribers. The compiler fills the
 * caller attributes where these extensions are called, so the recorded method, file and line
 * belong to the logging code, not to this class.
 */
using System.Runtime.CompilerServices;

namespace CSInfrastructure.Events
{
    /// <summary>
    /// Publishes a <see cref="LogEvent"/> of the named level, marked with the calling place.
    /// </summary>
    public static class EventServiceExtensions
    {
        /// <summary>
        /// Only Trace lets the message be left out; LogEvent turns a missing message into an empty
        /// string.
        /// </summary>
        public static void Trace(this IEventService eventService, string message = null, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            eventService.Publish(LogEvent.Trace(message, sourceMethod, sourceFile, sourceLineNumber));

        public static void Debug(this IEventService eventService, string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            eventService.Publish(LogEvent.Debug(message, sourceMethod, sourceFile, sourceLineNumber));

        public static void Info(this IEventService eventService, string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            eventService.Publish(LogEvent.Info(message, sourceMethod, sourceFile, sourceLineNumber));

        /// <summary>
        /// Warn publishes Level.Warning; this is the one place where the method name and the level
        /// name differ.
        /// </summary>
        public static void Warn(this IEventService eventService, string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            eventService.Publish(LogEvent.Warn(message, sourceMethod, sourceFile, sourceLineNumber));

        public static void Error(this IEventService eventService, string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            eventService.Publish(LogEvent.Error(message, sourceMethod, sourceFile, sourceLineNumber));
    }
}
