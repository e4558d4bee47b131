/*
 * Declares three Prism pub/sub event types: one carries a string payload, two carry
 * string-to-string dictionaries.
 */
using Plugin.Connectivity;
using System.Collections.Generic;
using EvriNia.DAL.Models;
using Prism.Events;


namespace EvriNia.ViewModels
{
    public class SleepPageSelectionEvent : PubSubEvent<string>
    {

    }

    public class SubscriptionPageEvent : PubSubEvent<Dictionary<string, string>>
    {
        
    }

    public class SubscriptionPageSelectionEvent : PubSubEvent<Dictionary<string, string>>
    {

    }
} 
