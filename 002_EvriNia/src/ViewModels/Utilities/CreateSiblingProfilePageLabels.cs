namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the create-sibling-profile page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class CreateSiblingProfilePageLabels
    {
        public static string ButtonBack { get; set; }
        public static string ButtonContinue { get; set; }
        public static string Text { get; set; }
    }
}
