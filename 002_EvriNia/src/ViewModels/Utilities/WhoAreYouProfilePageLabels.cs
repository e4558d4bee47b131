namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the who-are-you profile page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class WhoAreYouProfilePageLabels
    {
        public static string SubTitle { get; set; }
        public static string Title { get; set; }
    }
}
