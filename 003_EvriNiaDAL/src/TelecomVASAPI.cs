namespace EvriNia.DAL
{
    using Microsoft.Rest;
    using Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;

    public class TelecomVASAPI : Microsoft.Rest.ServiceClient<TelecomVASAPI>, ITelecomVASAPI
    {
        /// <summary>
        /// Static fields, so every TelecomVASAPI instance in the process shares the same two
        /// values.
        /// </summary>
        public static class ConstantsTelecomVASAPI
        {
            public static string myPort;
            public static string myIp;

            /// <summary>
            /// The given host, or http://myIp:myPort when myIp is set.
            /// </summary>
            internal static string Host(string given)
            {
                return myIp == null ? given : "http://" + myIp + ":" + myPort;
            }
        }

                /// <summary>
                /// Every operation builds its request URL from this value when it is called, so a
                /// change here affects later calls on all operation groups.
                /// </summary>
                private Uri _baseUri;

                /// <summary>
                /// Gets the URI used as the base for all cloud service requests.
                /// </summary>
                public Uri BaseUri { get { return _baseUri; } set { _baseUri = value; } }

        /// <summary>
        /// Gets or sets the credentials used to authenticate requests.
        /// </summary>
        public Microsoft.Rest.ServiceClientCredentials Credentials { get; set; }

                /// <summary>
                /// Each operation group below is created once per client in the constructor and
                /// keeps a reference back to this client, so it reads BaseUri, Credentials and
                /// HttpClient from it on every call.
                /// </summary>
                private IAcceptTermsCondition _acceptTermsCondition;
                /// <summary>
                /// Get terms and condition
                /// </summary>
                public virtual IAcceptTermsCondition AcceptTermsCondition { get { return _acceptTermsCondition; } }

                private IAccount _account;
                /// <summary>
                /// Get account details
                /// </summary>
                public virtual IAccount Account { get { return _account; } }

                private IAppConfig _appConfig;
                /// <summary>
                /// Get app configuration models
                /// </summary>
                public virtual IAppConfig AppConfig { get { return _appConfig; } }

                private IBookmark _bookmark;
                /// <summary>
                /// Bookmark Operations
                /// </summary>
                public virtual IBookmark Bookmark { get { return _bookmark; } }

                private ICampaign _campaign;
                /// <summary>
                /// Get campaign list
                /// </summary>
                public virtual ICampaign Campaign { get { return _campaign; } }

                private ICatalogue _catalogue;
                /// <summary>
                /// This webservice display all contents within a collection for specific category
                /// </summary>
                public virtual ICatalogue Catalogue { get { return _catalogue; } }

                private ICategoryOperations _category;
                /// <summary>
                /// Category Operations
                /// </summary>
                public virtual ICategoryOperations Category { get { return _category; } }

                private IFilter _filter;
                /// <summary>
                /// Get catalogue filter
                /// </summary>
                public virtual IFilter Filter { get { return _filter; } }

                private IGetProfile _getProfile;
                /// <summary>
                /// Get profile legacy detail for app
                /// </summary>
                public virtual IGetProfile GetProfile { get { return _getProfile; } }

                private IHomePage _homePage;
                /// <summary>
                /// This webservice display all content within the home page
                /// </summary>
                public virtual IHomePage HomePage { get { return _homePage; } }

                private IHomePagePosition _homePagePosition;
                /// <summary>
                /// Home Page Thumbnail Position Operations
                /// </summary>
                public virtual IHomePagePosition HomePagePosition { get { return _homePagePosition; } }

                private IIpAuthentication _ipAuthentication;
                /// <summary>
                /// Get IpOTP
                /// </summary>
                public virtual IIpAuthentication IpAuthentication { get { return _ipAuthentication; } }

                private IOTP _oTP;
                /// <summary>
                /// Get PIN
                /// </summary>
                public virtual IOTP OTP { get { return _oTP; } }

                private IPageLabels _pageLabels;
                /// <summary>
                /// Get page labels list
                /// </summary>
                public virtual IPageLabels PageLabels { get { return _pageLabels; } }

                private IPIN _pIN;
                /// <summary>
                /// Get PIN
                /// </summary>
                public virtual IPIN PIN { get { return _pIN; } }

                private IPINVerification _pINVerification;
                /// <summary>
                /// Get PIN
                /// </summary>
                public virtual IPINVerification PINVerification { get { return _pINVerification; } }

                private IProfileOperations _profile;
                /// <summary>
                /// Get profile detail for app
                /// </summary>
                public virtual IProfileOperations Profile { get { return _profile; } }

                private IPurchase _purchase;
                /// <summary>
                /// Get Purchase history
                /// </summary>
                public virtual IPurchase Purchase { get { return _purchase; } }

                private IRating _rating;
                /// <summary>
                /// Content Rating operator
                /// </summary>
                public virtual IRating Rating { get { return _rating; } }

                private IReport _report;
                /// <summary>
                /// Only for campaign report, used to save all the download,
                /// view, and time to view per aid
                /// </summary>
                public virtual IReport Report { get { return _report; } }

                private ISearch _search;
                /// <summary>
                /// Search anything for matched query
                /// </summary>
                public virtual ISearch Search { get { return _search; } }

                private ISearchAutocomplete _searchAutocomplete;
                /// <summary>
                /// Get Search autocomplete
                /// </summary>
                public virtual ISearchAutocomplete SearchAutocomplete { get { return _searchAutocomplete; } }

                private ISetPushNotificationToken _setPushNotificationToken;
                /// <summary>
                /// Set Endpoint ARN on the database
                /// </summary>
                public virtual ISetPushNotificationToken SetPushNotificationToken { get { return _setPushNotificationToken; } }

                private IStatusUpdateNotificationFomServer _statusUpdateNotificationFomServer;
                /// <summary>
                /// Android PUSH Notification remove personal token from server
                /// </summary>
                public virtual IStatusUpdateNotificationFomServer StatusUpdateNotificationFomServer { get { return _statusUpdateNotificationFomServer; } }

                private ISubscription _subscription;
                /// <summary>
                /// Legacy Subscription Status flow
                /// </summary>
                public virtual ISubscription Subscription { get { return _subscription; } }

                private ISuggestedContent _suggestedContent;
                /// <summary>
                /// Get random content
                /// </summary>
                public virtual ISuggestedContent SuggestedContent { get { return _suggestedContent; } }

                private ITargetAudience _targetAudience;
                /// <summary>
                /// Get target audience list
                /// </summary>
                public virtual ITargetAudience TargetAudience { get { return _targetAudience; } }

                private ITechnicalProvisioningPUSH _technicalProvisioningPUSH;
                /// <summary>
                /// Webservice POST for the operator to submit the status
                /// </summary>
                public virtual ITechnicalProvisioningPUSH TechnicalProvisioningPUSH { get { return _technicalProvisioningPUSH; } }

                private ITestPostCallBackUrl _testPostCallBackUrl;
                /// <summary>
                /// Test Post Call Back Url
                /// </summary>
                public virtual ITestPostCallBackUrl TestPostCallBackUrl { get { return _testPostCallBackUrl; } }

                private IUsageTracking _usageTracking;
                /// <summary>
                /// webservice that records the user history per episode and common
                /// usage of the app
                /// </summary>
                public virtual IUsageTracking UsageTracking { get { return _usageTracking; } }

                private IUserHistory _userHistory;
                /// <summary>
                /// Get User History of Downloads and Views
                /// </summary>
                public virtual IUserHistory UserHistory { get { return _userHistory; } }

                private IVerifyiOSSubscription _verifyiOSSubscription;
                /// <summary>
                /// Verifiy iOS subscription after receiving the receipt
                /// </summary>
                public virtual IVerifyiOSSubscription VerifyiOSSubscription { get { return _verifyiOSSubscription; } }

        /// <summary>
        /// Initializes a new instance of the TelecomVASAPI class.
        /// </summary>
        public TelecomVASAPI()
        {
            // Every operation group is created before BaseUri and Credentials are set. That is
            // harmless because the groups only read the client when a request is made.
            _acceptTermsCondition = new AcceptTermsCondition(this);
            _account = new Account(this);
            _appConfig = new AppConfig(this);
            _bookmark = new Bookmark(this);
            _campaign = new Campaign(this);
            _catalogue = new Catalogue(this);
            _category = new CategoryOperations(this);
            _filter = new Filter(this);
            _getProfile = new GetProfile(this);
            _homePage = new HomePage(this);
            _homePagePosition = new HomePagePosition(this);
            _ipAuthentication = new IpAuthentication(this);
            _oTP = new OTP(this);
            _pageLabels = new PageLabels(this);
            _pIN = new PIN(this);
            _pINVerification = new PINVerification(this);
            _profile = new ProfileOperations(this);
            _purchase = new Purchase(this);
            _rating = new Rating(this);
            _report = new Report(this);
            _search = new Search(this);
            _searchAutocomplete = new SearchAutocomplete(this);
            _setPushNotificationToken = new SetPushNotificationToken(this);
            _statusUpdateNotificationFomServer = new StatusUpdateNotificationFomServer(this);
            _subscription = new Subscription(this);
            _suggestedContent = new SuggestedContent(this);
            _targetAudience = new TargetAudience(this);
            _technicalProvisioningPUSH = new TechnicalProvisioningPUSH(this);
            _testPostCallBackUrl = new TestPostCallBackUrl(this);
            _usageTracking = new UsageTracking(this);
            _userHistory = new UserHistory(this);
            _verifyiOSSubscription = new VerifyiOSSubscription(this);
            // Default base URI. The constructors that take a baseUri chain to the handlers
            // constructor, so this value is set first and then replaced.
            this._baseUri = new Uri(ConstantsTelecomVASAPI.Host("https://vas-content-api.example") + "/API");
            // On this path InitializeServiceClient is not called on the default credentials. Only
            // the constructors that receive credentials call it.
            this.Credentials = new CustomLoginCredentials();
        }

        /// <summary>
        /// Initializes a new instance of the TelecomVASAPI class.
        /// </summary>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public TelecomVASAPI(params System.Net.Http.DelegatingHandler[] handlers) : base(handlers)
        {
            // Same setup as the parameterless constructor, but the base class builds its
            // HttpClient pipeline from the given handlers.
            _acceptTermsCondition = new AcceptTermsCondition(this);
            _account = new Account(this);
            _appConfig = new AppConfig(this);
            _bookmark = new Bookmark(this);
            _campaign = new Campaign(this);
            _catalogue = new Catalogue(this);
            _category = new CategoryOperations(this);
            _filter = new Filter(this);
            _getProfile = new GetProfile(this);
            _homePage = new HomePage(this);
            _homePagePosition = new HomePagePosition(this);
            _ipAuthentication = new IpAuthentication(this);
            _oTP = new OTP(this);
            _pageLabels = new PageLabels(this);
            _pIN = new PIN(this);
            _pINVerification = new PINVerification(this);
            _profile = new ProfileOperations(this);
            _purchase = new Purchase(this);
            _rating = new Rating(this);
            _report = new Report(this);
            _search = new Search(this);
            _searchAutocomplete = new SearchAutocomplete(this);
            _setPushNotificationToken = new SetPushNotificationToken(this);
            _statusUpdateNotificationFomServer = new StatusUpdateNotificationFomServer(this);
            _subscription = new Subscription(this);
            _suggestedContent = new SuggestedContent(this);
            _targetAudience = new TargetAudience(this);
            _technicalProvisioningPUSH = new TechnicalProvisioningPUSH(this);
            _testPostCallBackUrl = new TestPostCallBackUrl(this);
            _usageTracking = new UsageTracking(this);
            _userHistory = new UserHistory(this);
            _verifyiOSSubscription = new VerifyiOSSubscription(this);
            // The overloads that take baseUri and/or credentials reach this constructor first, so
            // these defaults hold only until they overwrite them.
            this._baseUri = new Uri(ConstantsTelecomVASAPI.Host("https://vas-content-api.example") + "/API");
            this.Credentials = new CustomLoginCredentials();
        }

        /// <summary>
        /// Initializes a new instance of the TelecomVASAPI class.
        /// </summary>
        /// <param name='rootHandler'>
        /// Optional. The http client handler used to handle http transport.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public TelecomVASAPI(System.Net.Http.HttpClientHandler rootHandler, params System.Net.Http.DelegatingHandler[] handlers) : base(rootHandler, handlers)
        {
            // Same setup again, with the transport given by rootHandler and the handlers wrapped
            // around it.
            _acceptTermsCondition = new AcceptTermsCondition(this);
            _account = new Account(this);
            _appConfig = new AppConfig(this);
            _bookmark = new Bookmark(this);
            _campaign = new Campaign(this);
            _catalogue = new Catalogue(this);
            _category = new CategoryOperations(this);
            _filter = new Filter(this);
            _getProfile = new GetProfile(this);
            _homePage = new HomePage(this);
            _homePagePosition = new HomePagePosition(this);
            _ipAuthentication = new IpAuthentication(this);
            _oTP = new OTP(this);
            _pageLabels = new PageLabels(this);
            _pIN = new PIN(this);
            _pINVerification = new PINVerification(this);
            _profile = new ProfileOperations(this);
            _purchase = new Purchase(this);
            _rating = new Rating(this);
            _report = new Report(this);
            _search = new Search(this);
            _searchAutocomplete = new SearchAutocomplete(this);
            _setPushNotificationToken = new SetPushNotificationToken(this);
            _statusUpdateNotificationFomServer = new StatusUpdateNotificationFomServer(this);
            _subscription = new Subscription(this);
            _suggestedContent = new SuggestedContent(this);
            _targetAudience = new TargetAudience(this);
            _technicalProvisioningPUSH = new TechnicalProvisioningPUSH(this);
            _testPostCallBackUrl = new TestPostCallBackUrl(this);
            _usageTracking = new UsageTracking(this);
            _userHistory = new UserHistory(this);
            _verifyiOSSubscription = new VerifyiOSSubscription(this);
            this._baseUri = new Uri(ConstantsTelecomVASAPI.Host("https://vas-content-api.example") + "/API");
            this.Credentials = new CustomLoginCredentials();
        }

        /// <summary>
        /// Initializes a new instance of the TelecomVASAPI class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is null
        /// </exception>
        public TelecomVASAPI(System.Uri baseUri, params System.Net.Http.DelegatingHandler[] handlers) : this(handlers)
        {
            // The check runs after the chained constructor has already built a full client with
            // the default base URI. A null argument therefore discards that instance by throwing.
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            this._baseUri = baseUri;
        }

        /// <summary>
        /// Initializes a new instance of the TelecomVASAPI class.
        /// </summary>
        /// <param name='credentials'>
        /// Required. Subscription credentials which uniquely identify client
        /// subscription.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is null
        /// </exception>
        public TelecomVASAPI(Microsoft.Rest.ServiceClientCredentials credentials, params System.Net.Http.DelegatingHandler[] handlers) : this(handlers)
        {
            if (credentials == null)
            {
                throw new System.ArgumentNullException("credentials");
            }
            // Replaces the default credentials set by the chained constructor, then lets them hook
            // into this client.
            this.Credentials = credentials;
            if (this.Credentials != null)
            {
                this.Credentials.InitializeServiceClient(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the TelecomVASAPI class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='credentials'>
        /// Required. Subscription credentials which uniquely identify client
        /// subscription.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a required parameter is null
        /// </exception>
        public TelecomVASAPI(System.Uri baseUri, Microsoft.Rest.ServiceClientCredentials credentials, params System.Net.Http.DelegatingHandler[] handlers) : this(handlers)
        {
            // Both arguments are checked before either is assigned, so a null credentials value
            // leaves no half-configured client to the caller.
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            if (credentials == null)
            {
                throw new System.ArgumentNullException("credentials");
            }
            // The given base URI overrides the default assigned in the chained constructor.
            this._baseUri = baseUri;
            this.Credentials = credentials;
            if (this.Credentials != null)
            {
                this.Credentials.InitializeServiceClient(this);
            }
        }
    }

    /// <summary>
    /// Each factory hands the handler chain built by the App Service client to one of the
    /// constructors above. Apart from the overload with a uri, the default base URI and default
    /// credentials apply.
    /// </summary>
    public static class TelecomVASAPIAppServiceExtensions
    {
        /// <summary>
        /// Initializes a new instance of TelecomVASAPI from an AppServiceCient
        /// with AppServiceClientCredentials and all delegating handlers
        /// registered in the caonfiguration
        /// </summary>
        public static TelecomVASAPI CreateTelecomVASAPI(this Microsoft.Azure.AppService.IAppServiceClient client)
        {
            // CreateHandler() returns one handler, which binds to the params DelegatingHandler[]
            // overload as a single-element array.
            return new TelecomVASAPI(client.CreateHandler());
        }

        /// <summary>
        /// Initializes a new instance of TelecomVASAPI from an AppServiceCient
        /// with AppServiceClientCredentials and custom delegating handlers
        /// </summary>
        public static TelecomVASAPI CreateTelecomVASAPI(this Microsoft.Azure.AppService.IAppServiceClient client, params System.Net.Http.DelegatingHandler[] handlers)
        {
            return new TelecomVASAPI(client.CreateHandler(handlers));
        }

        /// <summary>
        /// Initializes a new instance of TelecomVASAPI from an AppServiceCient
        /// with AppServiceClientCredentials, a base uri in the AppServiceClient
        /// configuration, and custom delegating handlers
        /// </summary>
        public static TelecomVASAPI CreateTelecomVASAPI(this Microsoft.Azure.AppService.IAppServiceClient client, System.Uri uri, params System.Net.Http.DelegatingHandler[] handlers)
        {
            // With a uri, the baseUri overload is used, so a null uri throws
            // ArgumentNullException.
            return new TelecomVASAPI(uri, client.CreateHandler(handlers));
        }

        /// <summary>
        /// Initializes a new instance of TelecomVASAPI from an AppServiceCient
        /// with AppServiceClientCredentials, a rootHandler, and all delegating
        /// handlers
        /// </summary>
        public static TelecomVASAPI CreateTelecomVASAPI(this Microsoft.Azure.AppService.IAppServiceClient client, System.Net.Http.HttpClientHandler rootHandler, params System.Net.Http.DelegatingHandler[] handlers)
        {
            // rootHandler becomes the transport and the App Service handler chain sits in front of
            // it.
            return new TelecomVASAPI(rootHandler, client.CreateHandler(handlers));
        }
    }
}
