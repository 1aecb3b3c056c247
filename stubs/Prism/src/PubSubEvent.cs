// Stand-in for Prism's events (Prism.Events): only the members this product calls.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    /// <summary>
    /// An event without payload. Subscribers are kept by strong reference and are called on the
    /// publisher's thread, in the order they subscribed.
    /// </summary>
    public class PubSubEvent
    {
        private readonly List<Action> _subscribers = new List<Action>();

        public void Subscribe(Action action)
        {
            _subscribers.Add(action);
        }

        public void Publish()
        {
            // A copy, so a subscriber may subscribe while the event is being published.
            foreach (Action subscriber in _subscribers.ToArray())
            {
                subscriber();
            }
        }
    }

    /// <summary>
    /// An event carrying a payload. Subscribers are kept by strong reference and are called on the
    /// publisher's thread, in the order they subscribed.
    /// </summary>
    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            _subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            foreach (Action<TPayload> subscriber in _subscribers.ToArray())
            {
                subscriber(payload);
            }
        }
    }
}
