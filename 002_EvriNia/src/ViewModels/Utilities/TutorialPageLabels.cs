namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the tutorial pages, filled from the server's labels by UtilityParserLabelConfiguration.
    /// </summary>
    public static class TutorialPageLabels
    {
        public static string Button { get; set; }
        public static string ButtonActivateLauncher { get; set; }
        public static string ButtonDeactivateLauncher { get; set; }
        public static string Description { get; set; }
        public static string SubTitle { get; set; }
        public static string Text { get; set; }
        public static string TextBold { get; set; }
        public static string TextChildSafety { get; set; }
        public static string Title { get; set; }
    }
}
