using CSInfrastructure.Events;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.Business.Implementation.Models
{
    /// <summary>
    /// Represents external logging configuration
    /// </summary>
    public sealed class ExternalAppLoggingConfig
    {
        /// <summary>
        /// Creates a new (default) instance of the <see cref="ExternalAppLoggingConfig"/> class
        /// </summary>
        public ExternalAppLoggingConfig()
        {
            // The parameterless form is disabled with an empty path, so a deserialized config
            // without "file" stays off.
            IsEnabled = false;
            LogFilePath = string.Empty;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ExternalAppLoggingConfig"/> class
        /// </summary>
        public ExternalAppLoggingConfig(string filePath)
        {
            IsEnabled = true;
            LogFilePath = filePath;
        }

        /// <summary>
        /// Minimum log severity
        /// </summary>
        [JsonProperty("level")]
        public LogEvent.Level MinimumSeverity { get; set; } = LogEvent.Level.Trace;

        /// <summary>
        /// Log format (%time%, %severity%, %source%, %method%, %linenumber%, %message%)
        /// </summary>
        [JsonProperty("format")]
        public string Format { get; set; } = "%time%\t[%severity%]\t[%source%::%method%:%linenumber%]\t\t\t%message%";

        /// <summary>
        /// Whether to enable external log at all
        /// </summary>
        [JsonProperty("enabled")]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Full path of the log file
        /// </summary>
        [JsonProperty("file")]
        public string LogFilePath { get; set; }

        public string FormatLogEvent(LogEvent logEvent)
        {
            // Each placeholder is replaced at every occurrence; a message that itself contains a
            // later placeholder such as %message% is not touched, because message is substituted
            // last.
            string formattedMessage = Format
                .Replace("%time%", logEvent.Timestamp.ToString("yyyy-MM-dd HH:mm:ss"))
                .Replace("%severity%", logEvent.Severity.ToString().ToUpper())
                .Replace("%source%", logEvent.Source)
                .Replace("%method%", logEvent.SourceMethod)
                .Replace("%linenumber%", logEvent.SourceLineNumber.ToString())
                .Replace("%message%", logEvent.Message);
            return formattedMessage;
        }

        public bool ShouldLog(LogEvent.Level severity)
        {
            // Error and Warning are special-cased rather than left to the enum order, so a minimum
            // of Error drops warnings and a minimum of Warning keeps errors whatever their numeric
            // values.
            if (MinimumSeverity == LogEvent.Level.Error && severity == LogEvent.Level.Warning)
                return false;
            else if (MinimumSeverity == LogEvent.Level.Warning && severity == LogEvent.Level.Error)
                return true;
            // Every other pair falls back to the enum order, so with the default Trace minimum
            // every severity above it passes.
            return severity >= MinimumSeverity;
        }
    }
}
