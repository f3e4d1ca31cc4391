using System;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Application.Services
{
    /// <summary>
    /// Passes the progress and the per-object results that the exchange actions report on to
    /// whoever listens (the summary view model while a run is shown). Registered as a singleton,
    /// so the actions and the summary share one instance.
    /// </summary>
    public class NotificationService : INotificationService
    {
        public event EventHandler<NotificationDataArgs> NotificationReceived;
        public event EventHandler<ProgressInfoArgs> ProgressChanged;

        public void Notify(ProgressInfoArgs args)
        {
            ProgressChanged?.Invoke(this, args);
        }

        public void Notify(NotificationDataArgs args)
        {
            NotificationReceived?.Invoke(this, args);
        }
    }
}
