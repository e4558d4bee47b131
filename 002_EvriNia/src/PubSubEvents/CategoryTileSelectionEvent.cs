/*
 * Prism event that passes a string payload from publishers to subscribers.
 */
using System;
using Prism.Events;

namespace EvriNia.PubSubEvents
{
    class CategoryTileSelectionEvent : PubSubEvent<String>
    {
    }
}
