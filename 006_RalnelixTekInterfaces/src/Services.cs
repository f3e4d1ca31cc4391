using System;
using System.Collections.Generic;
using System.Windows;

namespace Ralnelix.Tek.Interfaces
{
    /// <summary>
    /// Hands out the application's registered services (011's container implements it).
    /// </summary>
    public interface IComponentProvider
    {
        T Resolve<T>();
    }

    public enum MessageType
    {
        StatusMessage,
        WarningMessage,
        ErrorMessage
    }

    /// <summary>
    /// One message shown in the status list and written into the report's log.
    /// </summary>
    public class LogMessage
    {
        public LogMessage(string message, MessageType messageType)
        {
            Message = message;
            MessageType = messageType;
        }

        public string Message { get; }
        public MessageType MessageType { get; }
    }

    /// <summary>
    /// Report* shows a message to the user and logs it; Log* only logs it.
    /// </summary>
    public interface IStatusReporterService
    {
        FrameworkElement StatusReporterViewElement { get; }
        IEnumerable<LogMessage> GetMessages();
        void ReportStatus(string statusMessage);
        void ReportWarning(string statusMessage);
        void ReportError(string statusMessage);
        void LogStatus(string statusMessage);
        void LogError(string statusMessage);
        void Clear();
    }

    /// <summary>
    /// Progress of a running exchange. Progress is a share in percent; -1 keeps the bar as it is
    /// and only changes the text.
    /// </summary>
    public class ProgressInfoArgs : EventArgs
    {
        public ProgressInfoArgs(double progress, string description)
        {
            Progress = progress;
            Description = description;
        }

        public double Progress { get; }
        public string Description { get; }
    }

    /// <summary>
    /// One object handled by an exchange: Result true = done, false = failed, null = ignored.
    /// </summary>
    public class NotificationDataArgs : EventArgs
    {
        public NotificationDataArgs(string objectType, bool? result = null)
        {
            ObjectType = objectType;
            Result = result;
        }

        public string ObjectType { get; }
        public bool? Result { get; }
    }

    public class ExportNotificationArgs : NotificationDataArgs
    {
        public ExportNotificationArgs(string objectType, bool? result = null) : base(objectType, result)
        {
        }
    }

    public class ImportNotificationArgs : NotificationDataArgs
    {
        public ImportNotificationArgs(string objectType, bool? result = null) : base(objectType, result)
        {
        }
    }

    /// <summary>
    /// Carries progress and per-object results from the exchange actions to the summary view.
    /// </summary>
    public interface INotificationService
    {
        event EventHandler<NotificationDataArgs> NotificationReceived;
        event EventHandler<ProgressInfoArgs> ProgressChanged;
        void Notify(ProgressInfoArgs args);
        void Notify(NotificationDataArgs args);
    }

    /// <summary>
    /// File and folder dialogs and message boxes (011's DialogService). Cancelled dialogs give "".
    /// </summary>
    public interface IDialogService
    {
        string GetFileToOpen(string fileName = "");
        string GetFileToSave(string fileName);
        string GetDirectory(string defaultDirectory);
        void ShowMessage(string message);
        void ShowWarning(string message);
        void ShowError(string message);
        bool? PromptForContinuation(string message, MessageBoxButton messageBoxButton = MessageBoxButton.YesNoCancel);
        bool PromptForContinuationNoCancellation(string message);
    }
}
