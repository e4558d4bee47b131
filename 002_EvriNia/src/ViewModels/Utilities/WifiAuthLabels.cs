namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Texts of the Wi-Fi authentication pop-up, filled from the server's labels by
    /// UtilityParserLabelConfiguration.
    /// </summary>
    public static class WifiAuthLabels
    {
        public static string ButtonSend { get; set; }
        public static string ButtonVerifyCode { get; set; }
        public static string Text { get; set; }
        public static string Text2 { get; set; }
        public static string TextStep2 { get; set; }
        public static string Title { get; set; }
        public static string TitleStep2 { get; set; }
    }
}
