namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the parental control pop-up, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class ParentalControlLabels
    {
        public static string ButtonContinue { get; set; }
        public static string Description { get; set; }
        public static string Title { get; set; }
    }
}
