/*
 * Configures log4net in code rather than from a configuration file. Events from every logger go
 * both to a size-rolled text file under the local app-data folder and to an in-memory appender.
 * Setup should run once before logging starts, because each call adds another pair of appenders to
 * the root.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralnelix.Tek.Utilities;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Ralnelix.Tek.Application.Services
{
    public class Logger
    {
        public static void Setup()
        {
            

            // Create the appender
            var rollingFileAppender = new RollingFileAppender();

            // Compose the destination
            var basePath = Locations.GetLocalAppDataBasePath();
            // Aggregate folds Path.Combine over the three parts, giving basePath\Logs\log.txt.
            var path = new List<string>() {basePath, "Logs", "log.txt"}.Aggregate(Path.Combine);

            // Setup the destination
            rollingFileAppender.AppendToFile = true;
            rollingFileAppender.File = path;

            

            // Setup the layout
            var patternLayout = new PatternLayout
            {
                ConversionPattern = "%date [%thread] %-5level %logger - %message%newline"
            };
            // log4net components take effect only after ActivateOptions, so it follows the
            // property settings for both the layout and the appender.
            patternLayout.ActivateOptions();
            rollingFileAppender.Layout = patternLayout;

            // Setup the rolling style
            rollingFileAppender.MaxSizeRollBackups = 10;
            rollingFileAppender.MaximumFileSize = "5MB";
            // Rolling is by size only. When log.txt passes 5MB it is renamed to a numbered backup
            // and a fresh log.txt is started, with at most 10 backups kept.
            rollingFileAppender.RollingStyle = RollingFileAppender.RollingMode.Size;
            rollingFileAppender.StaticLogFileName = true;
            rollingFileAppender.ActivateOptions();

            ((Hierarchy) LogManager.GetRepository())
                .Root
                .AddAppender(rollingFileAppender);

            // Events are also kept in memory, alongside the file.
            var memoryAppender = new MemoryAppender();
            memoryAppender.ActivateOptions();
            ((Hierarchy)LogManager.GetRepository())
                .Root
                .AddAppender(memoryAppender);

            ((Hierarchy) log4net.LogManager.GetRepository()).Root.Level = Level.All;

            ((Hierarchy) log4net.LogManager.GetRepository()).Configured = true;

        }
    }
}
