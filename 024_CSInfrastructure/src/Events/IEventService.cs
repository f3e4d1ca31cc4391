using System;

namespace CSInfrastructure.Events
{
    /// <summary>
    /// Publishes events to the handlers subscribed to their type.
    /// </summary>
    public interface IEventService
    {
        void Publish<TEvent>(TEvent eventData);

        IEventSubscription Subscribe<TEvent>(Action<TEvent> handler);
    }
}
