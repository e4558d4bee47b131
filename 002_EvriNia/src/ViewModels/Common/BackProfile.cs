namespace EvriNia.ViewModels.Common
{
    /// <summary>
    /// Copy of the profile being edited, kept while the edit page is open so that leaving it
    /// without saving can put the old values back.
    /// </summary>
    public static class BackProfile
    {
        public static string Name { get; set; }
        public static string DOB { get; set; }
        public static string Image { get; set; }
        public static string AgeGroup { get; set; }
        public static int? ID { get; set; }
        public static int? DisplayTime { get; set; }
    }
}
