using Prism.Events;

namespace EvriNia.ViewModels.PubSubsEvents
{
    /// <summary>
    /// Published when a recommended content, category or profile tile is chosen, carrying a string.
    /// </summary>
    class RecommendContentEvent : PubSubEvent<string>
    {
    }
}
