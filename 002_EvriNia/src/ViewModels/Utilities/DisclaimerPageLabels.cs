namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the disclaimer page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class DisclaimerPageLabels
    {
        public static string ButtonPrivacy { get; set; }
        public static string ButtonTermsAndConditions { get; set; }
        public static string DescriptionPrivacy { get; set; }
        public static string DescriptionTermsAndConditions { get; set; }
        public static string TitlePrivacy { get; set; }
        public static string TitleTermsAndConditions { get; set; }
    }
}
