namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the privacy page, filled from the server's labels by UtilityParserLabelConfiguration.
    /// </summary>
    public static class PrivacyPageLabels
    {
        public static string Button { get; set; }
        public static string Description { get; set; }
        public static string Title { get; set; }
    }
}
