/*
 * Routes events within the process. Subscribe wraps a typed handler in a Subscription and adds it
 * to a shared list. Publish calls, on the calling thread, each subscription whose type the event
 * is an instance of. Disposing a Subscription removes it from the list. All list access goes
 * through one lock, but handlers run outside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSInfrastructure.CodeContracts;

namespace CSInfrastructure.Events
{
    /// <summary>
    /// In-process <see cref="IEventService"/>: <see cref="Publish{TEvent}"/> calls, on the calling
    /// thread, every handler subscribed to the event's type or to a type it derives from.
    /// </summary>
    public sealed class EventService : IEventService
    {
        private readonly object sync = new object();
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public void Publish<TEvent>(TEvent eventData)
        {
            // A null event is dropped, since IsInstanceOfType matches no type for null.
            if (eventData == null)
                return;

            Subscription[] current;
            // Handlers of base types and interfaces also match. ToArray takes a snapshot under the
            // lock, so handlers can subscribe or dispose during Publish without changing the list
            // being iterated.
            lock (sync)
                current = subscriptions.Where(x => x.EventType.IsInstanceOfType(eventData)).ToArray();

            foreach (var subscription in current)
                subscription.Handler(eventData);
        }

        public IEventSubscription Subscribe<TEvent>(Action<TEvent> handler)
        {
            Guard.IsNotNull(handler, nameof(handler));
            // The cast back to TEvent cannot fail, because Publish only passes events that are
            // instances of EventType.
            var subscription = new Subscription(this, typeof(TEvent), data => handler((TEvent)data));
            lock (sync)
                subscriptions.Add(subscription);
            return subscription;
        }

        private void Remove(Subscription subscription)
        {
            lock (sync)
                subscriptions.Remove(subscription);
        }

        private sealed class Subscription : IEventSubscription
        {
            private readonly EventService owner;

            public Subscription(EventService owner, Type eventType, Action<object> handler)
            {
                this.owner = owner;
                EventType = eventType;
                Handler = handler;
            }

            public Type EventType { get; }

            public Action<object> Handler { get; }

            public void Dispose() => owner.Remove(this);
        }
    }
}
