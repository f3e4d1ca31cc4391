/*
 * Carries one log record. The constructor stamps the local time, turns a null message, method or
 * file into an empty string, and cuts the file path down to the bare file name. The static
 * factories fix the level and let the compiler supply the caller's method, file and line.
 */
using System;
using System.Runtime.CompilerServices;

namespace CSInfrastructure.Events
{
    /// <summary>
    /// A log message with its severity, time and the place in the code that wrote it.
    /// </summary>
    public sealed class LogEvent
    {
        /// <summary>
        /// The levels are numbered 0 to 4 in rising severity, so comparisons such as Severity &gt;=
        /// Level.Info follow this order.
        /// </summary>
        public enum Level
        {
            Trace,
            Debug,
            Info,
            Warning,
            Error
        }

        public LogEvent(Level severity, string message, string sourceMethod, string sourceFile, int sourceLineNumber)
        {
            // DateTime.Now is local time, so timestamps follow the machine's time zone and
            // daylight saving.
            Timestamp = DateTime.Now;
            Severity = severity;
            Message = message ?? string.Empty;
            SourceMethod = sourceMethod ?? string.Empty;
            // A null path becomes empty before the call, so FileNameWithoutExtension never
            // receives null.
            Source = FileNameWithoutExtension(sourceFile ?? string.Empty);
            SourceLineNumber = sourceLineNumber;
        }

        public DateTime Timestamp { get; }

        public Level Severity { get; }

        /// <summary>
        /// The name of the source file without folder and extension (as a rule the class name).
        /// </summary>
        public string Source { get; }

        public string SourceMethod { get; }

        public int SourceLineNumber { get; }

        public string Message { get; }

        public static LogEvent Trace(string message = null, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            new LogEvent(Level.Trace, message, sourceMethod, sourceFile, sourceLineNumber);

        public static LogEvent Debug(string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            new LogEvent(Level.Debug, message, sourceMethod, sourceFile, sourceLineNumber);

        public static LogEvent Info(string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            new LogEvent(Level.Info, message, sourceMethod, sourceFile, sourceLineNumber);

        public static LogEvent Warn(string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            new LogEvent(Level.Warning, message, sourceMethod, sourceFile, sourceLineNumber);

        public static LogEvent Error(string message, [CallerMemberName] string sourceMethod = null,
            [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1) =>
            new LogEvent(Level.Error, message, sourceMethod, sourceFile, sourceLineNumber);

        // Caller paths may come from either platform, so both separators are split here.
        private static string FileNameWithoutExtension(string path)
        {
            // LastIndexOfAny returns -1 when there is no separator, so adding 1 keeps the whole
            // string. For example, "C:\src/Foo.cs" gives "Foo.cs".
            var name = path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            var dot = name.LastIndexOf('.');
            // The check dot > 0 leaves dotless names and names that start with a dot whole. For
            // example, "Foo.Bar.cs" gives "Foo.Bar", ".cs" stays ".cs", and "" stays "".
            return dot > 0 ? name.Substring(0, dot) : name;
        }
    }
}
