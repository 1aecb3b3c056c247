// Stand-in for Prism's events (Prism.Events): only the members this product calls.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    /// <summary>
    /// Keeps one event instance per event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEventType GetEvent<TEventType>() where TEventType : new()
        {
            if (!_events.TryGetValue(typeof(TEventType), out object existing))
            {
                existing = new TEventType();
                _events.Add(typeof(TEventType), existing);
            }

            return (TEventType)existing;
        }
    }
}
