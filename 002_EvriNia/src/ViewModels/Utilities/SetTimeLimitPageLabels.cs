namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the time limit page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class SetTimeLimitPageLabels
    {
        public static string ButtonComplete { get; set; }
        public static string Title { get; set; }
    }
}
