namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the profile management page, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class ProfileManagePageLabels
    {
        public static string ButtonActivateLauncher { get; set; }
        public static string ButtonActivateSubscription { get; set; }
        public static string ButtonDeactivateLauncher { get; set; }
        public static string ButtonDeactivateSubscription { get; set; }
        public static string ButtonEditPIN { get; set; }
        public static string ButtonInfoPrivacy { get; set; }
        public static string ButtonTC { get; set; }
        public static string ButtonTutorial { get; set; }
        public static string Title { get; set; }
    }
}
