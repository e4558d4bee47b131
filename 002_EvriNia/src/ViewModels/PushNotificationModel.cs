namespace EvriNia.ViewModels
{
    /// <summary>
    /// The push notification that started the app, filled by the platform; the splash page then
    /// opens the notification page instead of the usual first screen.
    /// </summary>
    public class PushNotificationModel
    {
        public bool IsPushStart { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string BodyUrl { get; set; }
    }
}
