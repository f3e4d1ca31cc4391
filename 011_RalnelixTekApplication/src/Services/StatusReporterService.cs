/*
 * Collects status, warning and error messages in an observable list that a lazily created WPF view
 * binds to, and writes them to a log4net logger. The Report methods do both, while the Log methods
 * only write to log4net. Changes to the list are queued on the application's dispatcher when a WPF
 * application exists, so they run on the UI thread some time after the call returns; without one
 * they happen at once on the caller's thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Ralnelix.Tek.Application.View;
using Ralnelix.Tek.Interfaces;
using log4net;

namespace Ralnelix.Tek.Application.Services
{
    public class StatusReporterService : IStatusReporterService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private FrameworkElement _element;

        public StatusReporterService()
        {
            LogMessages = new ObservableCollection<LogMessage>();
            Logger.Setup();
        }

        public FrameworkElement StatusReporterViewElement
        {
            get
            {
                // The view is created on first access and then reused, with this service as its
                // DataContext so it binds to LogMessages.
                return _element ??
                       (_element = new StatusReporterView()
                           {
                               DataContext = this,
                           }
                       );
            }
        }

        public ObservableCollection<LogMessage> LogMessages { get; set; }

        public System.Collections.Generic.IEnumerable<LogMessage> GetMessages()
        {
            // Returns a copy, so later adds or clears do not change it, but adds still waiting on
            // the dispatcher are not in it yet.
            return LogMessages.ToList();
        }

        public void ReportStatus(string statusMessage)
        {
            AddToLog(statusMessage, MessageType.StatusMessage);
            LogStatus(statusMessage);
        }

        public void ReportError(string statusMessage)
        {
            AddToLog(statusMessage, MessageType.ErrorMessage);
            LogError(statusMessage);
        }

        public void ReportWarning(string statusMessage)
        {
            AddToLog(statusMessage, MessageType.WarningMessage);
            LogWarning(statusMessage);
        }

        public void LogStatus(string statusMessage)
        {
            Log.Info(statusMessage);
        }

        public void LogWarning(string statusMessage)
        {
            Log.Warn(statusMessage);
        }

        public void LogError(string statusMessage)
        {
            Log.Error(statusMessage);
        }

        public void Clear()
        {
            // BeginInvoke returns before the clear runs, which keeps changes to the bound
            // collection on the UI thread.
            if (System.Windows.Application.Current != null)
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => { LogMessages.Clear(); }));
            else
                LogMessages.Clear();
        }

        public void AddToLog(string str, MessageType messageType)
        {
            // As in Clear, the add is only queued here, so GetMessages called right after
            // ReportStatus may not yet include the new message.
            if (System.Windows.Application.Current != null)
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    new Action(() => { LogMessages.Add(new LogMessage(str, messageType)); }));
            else
                LogMessages.Add(new LogMessage(str, messageType));
        }
    }
}
