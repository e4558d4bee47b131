namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the Android subscription pop-up, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class AndroidPopUpSubscriptionLabels
    {
        public static string ButtonBack { get; set; }
        public static string ButtonContinue { get; set; }
        public static string ButtonSubscribe { get; set; }
        public static string DescriptionFooter { get; set; }
        public static string DescriptionStep1 { get; set; }
        public static string DescriptionStep2 { get; set; }
        public static string SubTitle { get; set; }
        public static string TextCost { get; set; }
        public static string TextTC { get; set; }
    }
}
