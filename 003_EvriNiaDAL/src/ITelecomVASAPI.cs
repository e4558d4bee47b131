/*
 * Describes a client for the telecom VAS service. Callers set where requests go and how they are
 * authenticated, then reach each area of the server through its own operation group, and dispose
 * the client when done.
 */
namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using System;

    public interface ITelecomVASAPI : IDisposable
    {
        /// <summary>
        /// Root address for the service's requests; the setter lets callers point the client at a
        /// different server.
        /// </summary>
        Uri BaseUri { get; set; }
        /// <summary>
        /// Microsoft.Rest credentials, which can add authentication to outgoing HTTP requests
        /// before they are sent.
        /// </summary>
        ServiceClientCredentials Credentials { get; set; }
        /// <summary>
        /// Each operation group below has only a getter, so callers use the instances the client
        /// supplies rather than replacing them.
        /// </summary>
        IAcceptTermsCondition AcceptTermsCondition { get; }
        IAccount Account { get; }
        IAppConfig AppConfig { get; }
        IBookmark Bookmark { get; }
        ICampaign Campaign { get; }
        ICatalogue Catalogue { get; }
        ICategoryOperations Category { get; }
        IFilter Filter { get; }
        IGetProfile GetProfile { get; }
        IHomePage HomePage { get; }
        IHomePagePosition HomePagePosition { get; }
        IIpAuthentication IpAuthentication { get; }
        IOTP OTP { get; }
        IPageLabels PageLabels { get; }
        IPIN PIN { get; }
        IPINVerification PINVerification { get; }
        IProfileOperations Profile { get; }
        IPurchase Purchase { get; }
        IRating Rating { get; }
        IReport Report { get; }
        ISearch Search { get; }
        ISearchAutocomplete SearchAutocomplete { get; }
        ISetPushNotificationToken SetPushNotificationToken { get; }
        IStatusUpdateNotificationFomServer StatusUpdateNotificationFomServer { get; }
        ISubscription Subscription { get; }
        ISuggestedContent SuggestedContent { get; }
        ITargetAudience TargetAudience { get; }
        ITechnicalProvisioningPUSH TechnicalProvisioningPUSH { get; }
        ITestPostCallBackUrl TestPostCallBackUrl { get; }
        IUsageTracking UsageTracking { get; }
        IUserHistory UserHistory { get; }
        IVerifyiOSSubscription VerifyiOSSubscription { get; }
    }
}
