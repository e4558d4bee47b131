namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the Android subscription pop-up shown on Wi-Fi, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class AndroidPopUpSubscriptionWifiLabels
    {
        public static string ButtonBack { get; set; }
        public static string ButtonContinue { get; set; }
        public static string ButtonSubscribe { get; set; }
        public static string DescriptionFooter { get; set; }
        public static string DescriptionStep1 { get; set; }
        public static string DescriptionStep2 { get; set; }
        public static string TextTC { get; set; }
    }
}
