namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the deactivate-subscription pop-up, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class DeactivateSubscriptionLabels
    {
        public static string Button { get; set; }
        public static string ButtonBack { get; set; }
        public static string Text { get; set; }
        public static string Title { get; set; }
    }
}
