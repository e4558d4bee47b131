namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the PIN registration page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class PinRegistrationPage
    {
        public static string ButtonSave { get; set; }
        public static string Title { get; set; }
        public static string TitleCreate { get; set; }
        public static string TitleEdit { get; set; }
    }
}
