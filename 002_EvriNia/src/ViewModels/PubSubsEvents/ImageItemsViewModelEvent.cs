using Prism.Events;

namespace EvriNia.ViewModels.PubSubsEvents
{
    /// <summary>
    /// Published when an episode of the content detail carousel is chosen, carrying a string.
    /// </summary>
    class ImageItemsViewModelEvent : PubSubEvent<string>
    {
    }
}
