namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the launcher info pop-up, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class LauncherInfoLabels
    {
        public static string ButtonContinue { get; set; }
        public static string Text { get; set; }
        public static string TextHuawei { get; set; }
    }
}
