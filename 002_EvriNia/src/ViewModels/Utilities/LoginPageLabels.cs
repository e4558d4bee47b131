namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the login page, filled from the server's labels by UtilityParserLabelConfiguration.
    /// </summary>
    public static class LoginPageLabels
    {
        public static string ButtonContinue { get; set; }
        public static string ButtonPIN { get; set; }
        public static string Title { get; set; }
    }
}
