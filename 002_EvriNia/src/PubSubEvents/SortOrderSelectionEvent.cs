/*
 * Prism event whose payload is a nullable int, so subscribers may receive null.
 */
using Prism.Events;

namespace EvriNia.PubSubEvents
{
    class SortOrderSelectionEvent : PubSubEvent<int?>
    {
    }
}
