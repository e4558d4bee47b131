namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the welcome page, filled from the server's labels by UtilityParserLabelConfiguration.
    /// </summary>
    public static class WelcomePageLabels
    {
        public static string ButtonClose { get; set; }
        public static string ButtonContinue { get; set; }
        public static string Description { get; set; }
        public static string DescriptionTwo { get; set; }
        public static string Title { get; set; }
    }
}
