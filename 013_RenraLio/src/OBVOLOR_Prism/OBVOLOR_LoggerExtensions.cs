using System;
using Microsoft.Practices.Prism.Logging;

namespace OBVOLOR_Prism.Extension
{
    /// <summary>
    /// logging with the name of the writing class
    /// </summary>
    public static class OBVOLOR_LoggerExtensions
    {
        /// <summary>
        /// logs an info message as "source: message"
        /// </summary>
        public static void Log(this ILoggerFacade logger, string source, string message)
        {
            logger.Log(source + ": " + message, Category.Info, Priority.None);
        }

        /// <summary>
        /// logs an exception with its message and stack trace
        /// </summary>
        public static void LogException(this ILoggerFacade logger, string source, string message, Exception ex)
        {
            logger.Log(source + ": " + message + " -> " + ex, Category.Exception, Priority.High);
        }
    }
}
