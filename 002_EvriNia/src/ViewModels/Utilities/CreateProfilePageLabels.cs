namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the create-profile page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class CreateProfilePageLabels
    {
        public static string ButtonBack { get; set; }
        public static string ButtonContinue { get; set; }
        public static string SubTitle { get; set; }
        public static string Title { get; set; }
        public static string TitleEdit { get; set; }
    }
}
