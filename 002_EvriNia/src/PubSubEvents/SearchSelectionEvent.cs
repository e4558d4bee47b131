/*
 * Prism event that passes a string payload from publishers to subscribers.
 */
using Prism.Events;

namespace EvriNia.PubSubEvents
{
    class SearchSelectionEvent : PubSubEvent<string>
    {
    }
}
