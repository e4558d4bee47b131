namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the terms and conditions page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class TermsAndConditionsPageLabels
    {
        public static string Button { get; set; }
        public static string Description { get; set; }
        public static string Title { get; set; }
    }
}
