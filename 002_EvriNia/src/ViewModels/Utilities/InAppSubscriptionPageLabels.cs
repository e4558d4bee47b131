namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the in-app subscription page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class InAppSubscriptionPageLabels
    {
        public static string CheckSubscription { get; set; }
        public static string Description { get; set; }
        public static string Subdescription { get; set; }
        public static string Title { get; set; }
    }
}
