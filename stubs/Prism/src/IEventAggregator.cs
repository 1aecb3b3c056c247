// Stand-in for Prism's events (Prism.Events): only the members this product calls.
namespace Prism.Events
{
    /// <summary>
    /// Hands out the events that publishers and subscribers share.
    /// </summary>
    public interface IEventAggregator
    {
        /// <summary>
        /// Gets the single instance of the event type, creating it on first request.
        /// </summary>
        TEventType GetEvent<TEventType>() where TEventType : new();
    }
}
