using System;

namespace CSInfrastructure.Events
{
    /// <summary>
    /// A subscription to an <see cref="IEventService"/>; disposing it ends the subscription.
    /// </summary>
    public interface IEventSubscription : IDisposable
    {
    }
}
