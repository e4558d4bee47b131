/*
 * Holds the state of a subscription screen: bound entry fields, visibility flags and error texts.
 * It also runs the sign-up flow. NavigationForSubscriptionPageFromHomePage buys straight away when
 * the shared AppContext already holds an account id. Otherwise it first checks an OTP, stores the
 * returned id, then refreshes and saves the account details. It then calls PurchaseSubscription or
 * ActiveSubscription, depending on the account status. Both success paths set the same AppContext
 * flags and choose the welcome, tutorial or profile page, and results go out through AzureService
 * and show in IsPurchaseSucceeded, TxtErrorMessage and ErrorMsg.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using Xamarin.Forms;
using System.Net.Http;

using EvriNia.DAL.Models;
using EvriNia.DAL;
using EvriNia.IDependencyServices;
using EvriNia.Views;
using Prism.Commands;

namespace EvriNia.ViewModels
{
    public class SubscriptionPageViewModel : BaseViewModel
    {
        string mobileNumber;
        /// <summary>
        /// The setter stores the value and raises the change first. Then, when the text is longer
        /// than Constants.MobileLength, it stores it again with the last character removed. For a
        /// limit of N, an input of N+1 characters becomes N characters. Only one character is
        /// removed per assignment, so an input two characters over the limit is still one over
        /// after the set.
        /// </summary>
        public string MobileNumber
        {
            get { return mobileNumber; }
            set
            {
                SetProperty(ref mobileNumber, value);
                if (mobileNumber.Length > Constants.MobileLength)
                {
                    var trimmed = mobileNumber.Remove(mobileNumber.Length - 1);
                    SetProperty(ref mobileNumber, trimmed);
                }

            }
        }
        bool isSubScriptionPage;
        public bool IsSubScriptionPage
        {
            get { return isSubScriptionPage; }
            set
            {
                SetProperty(ref isSubScriptionPage, value);
            }
        }

        /// <summary>
        /// GetApplicationContextData fills this from the shared BaseViewModel.AppContext. Unlike
        /// the other properties, its setter raises no change notification.
        /// </summary>
        DAL.Models.ApplicationContext applicationContextData;
        public DAL.Models.ApplicationContext ApplicationContextData
        {
            get { return applicationContextData; }
            set { applicationContextData = value; }
        }
        /// <summary>
        /// OTPModelObj holds the last OTP response and PostPurchaseModelObj holds the last purchase
        /// response. NavigationForSubscriptionPageFromHomePage replaces both.
        /// </summary>
        public OTPModel OTPModelObj { get; set; }
        public PurchaseModel PostPurchaseModelObj { get; set; }

        public string OTP
        {
            get { return oTP; }
            set
            {
                SetProperty(ref oTP, value);
            }
        }
        public string TxtErrorMessage
        {
            get { return txtErrorMessage; }
            set
            {
                SetProperty(ref txtErrorMessage, value);
            }
        }

        string oTP, txtErrorMessage;
        bool entryPhoneNumberVisibility, btnContinueVisibility, btnSubscribeVisibility, btnConfirmVisibility, txtSubscriptionServiceVisibility, subscriptionPageGridVisibility, txtDeclareAgeWarningVisibility, overlayCaptureVisibility, subIndicatorOneVisibility, subIndicatorTwoVisibility, showSubscription;

   
        public bool EntryPhoneNumberVisibility
        {
            get { return entryPhoneNumberVisibility; }
            set
            {
                SetProperty(ref entryPhoneNumberVisibility, value);
            }
        }
        public bool BtnContinueVisibility
        {
            get { return btnContinueVisibility; }
            set
            {
                SetProperty(ref btnContinueVisibility, value);
            }
        }
        public bool BtnSubscribeVisibility
        {
            get { return btnSubscribeVisibility; }
            set
            {
                SetProperty(ref btnSubscribeVisibility, value);
            }
        }
        public bool BtnConfirmVisibility
        {
            get { return btnConfirmVisibility; }
            set
            {
                SetProperty(ref btnConfirmVisibility, value);
            }
        }
        public bool TxtSubscriptionServiceVisibility
        {
            get { return txtSubscriptionServiceVisibility; }
            set
            {
                SetProperty(ref txtSubscriptionServiceVisibility, value);
            }
        }
        public bool SubscriptionPageGridVisibility
        {
            get { return subscriptionPageGridVisibility; }
            set
            {
                SetProperty(ref subscriptionPageGridVisibility, value);
            }
        }
        public bool TxtDeclareAgeWarningVisibility
        {
            get { return txtDeclareAgeWarningVisibility; }
            set
            {
                SetProperty(ref txtDeclareAgeWarningVisibility, value);
            }
        }
        public bool OverlayCaptureVisibility
        {
            get { return overlayCaptureVisibility; }
            set
            {
                SetProperty(ref overlayCaptureVisibility, value);
            }
        }
        public bool SubIndicatorOneVisibility
        {
            get { return subIndicatorOneVisibility; }
            set
            {
                SetProperty(ref subIndicatorOneVisibility, value);
            }
        }
        public bool SubIndicatorTwoVisibility
        {
            get { return subIndicatorTwoVisibility; }
            set
            {
                SetProperty(ref subIndicatorTwoVisibility, value);
            }
        }
        public bool ShowSubscription
        {
            get { return showSubscription; }
            set
            {
                SetProperty(ref showSubscription, value);
            }
        }

        #region Services
        IVisualStudioAppCenterService AzureService { get; set; }
        public ITelecomVASAPI DataService { get; set; }
        #endregion

        public Prism.Navigation.INavigationService _navigationService;
        bool isActivityVisible;
        public bool IsActivityVisible
        {
            get { return isActivityVisible; }
            set
            {
                SetProperty(ref isActivityVisible, value);
            }
        }

        public SubscriptionPageViewModel(Prism.Navigation.INavigationService navigationService)
         : base(navigationService)
        {
            _navigationService = navigationService;
        }


        #region Private Methods
        void GetApplicationContextData()
        {
            ApplicationContextData = BaseViewModel.AppContext;
        }
        
        /// <summary>
        /// Only the first entry of the dictionary is read. "Privacy" and "TermsAndConditions" both
        /// open the web viewer with the entry's value as the URL, and any other key does nothing.
        /// An empty dictionary makes First throw InvalidOperationException.
        /// </summary>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {

            var fparam = subcriptionPageParameters.First();
            if (fparam.Key.Equals("Privacy"))
                NavigateToWebViewerPage(fparam.Value);
            else if (fparam.Key.Equals("TermsAndConditions"))
                NavigateToWebViewerPage(fparam.Value);

       }

        /// <summary>
        /// Passes the URL under "Url" and records the home page under Constants.PREVIOUSPAGE in the
        /// navigation parameters.
        /// </summary>
        void NavigateToWebViewerPage(string content)
        {
            NavigationParameters param = new NavigationParameters();
            param.Add("Url", content);
            param.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
            NavigateToPage(Constants.WEBVIEWER_PAGE,param);
        }
        /// <summary>
        /// PostPurchaseModelObj is replaced by a fresh instance before any call.
        /// IsPurchaseSucceeded is set only on the purchase and active-account paths; the OTP
        /// failure and exception paths leave it as it was.
        /// </summary>
        public async Task NavigationForSubscriptionPageFromHomePage(Dictionary<string, string> mobileNumberAndOTP)
        {
            PostPurchaseModelObj = new PurchaseModel();
            try
            {
                // When AppContext already holds an account id, the OTP request is skipped and only
                // the purchase runs.
                if (!string.IsNullOrEmpty(AppContext.Id))
                {
                    IsPurchaseSucceeded = await PurchaseSubscription();
                    return;
                }
                OTPModelObj = new OTPModel();

                // The first entry's key and value are passed as the two OTP arguments, and any
                // other entries are ignored. An empty dictionary throws here and ends up in the
                // catch below.
                var firstEle = mobileNumberAndOTP.First();
                OTPModel result = await DataService.OTP.GetAsync(firstEle.Key, firstEle.Value);
                OTPModelObj = result;

                AzureService.SendBackendEvent(Constants.SUBSCRIPTION, "OTP", OTPModelObj.Resultcode, OTPModelObj.Message);
                
                // Success needs both the OK result code and a non-null ID. An OK response with no
                // ID falls into the error branch with whatever message came back.
                if (OTPModelObj.Resultcode.Equals(Constants.RESULT_OK) && OTPModelObj.ID != null)
                {
                    // The id and activation time are written before the account refresh and before
                    // the save, so the saved context includes them.
                    AppContext.Id = OTPModelObj.ID;
                    AppContext.ActivationDate = DateTime.Now;
                    await AccountDetails.GetAccountDetails();
                    var store = new SaveAndLoadService();
                    store.SaveJsonAsync(AppContext);
                    // An account that is not yet active goes through the purchase. An account that
                    // is already active skips the purchase, goes straight to the post-subscription
                    // navigation, and counts as a success.
                    if (AppContext.AccountStatus != Constants.ACTIVE)
                    {
                        IsPurchaseSucceeded = await PurchaseSubscription();

                        return;
                    }
                    else
                    {
                        ActiveSubscription();
                        IsPurchaseSucceeded = true;
                        return;
                    }


                }
                else
                {
                    // An OTP failure shows the backend message in TxtErrorMessage and sends a KO
                    // backend report for the account-subscription call.
                    TxtErrorMessage = OTPModelObj.Message;
                     
                    Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
                    keyValuePairs.Add("PageId", "Subscription");
                    keyValuePairs.Add("EventType", Constants.BACKENDRESPONS);
                    keyValuePairs.Add("Status","KO");
                    keyValuePairs.Add("ReturnCode",TxtErrorMessage);
                    keyValuePairs.Add("System", "Backend");
                    keyValuePairs.Add("Functionality", "getAccountSubcription");
                    AzureService.SendReport(Constants.BACKENDRESPONS, keyValuePairs,ActivityType.EVENT);

                }
            }
            catch (Exception e)
            {
                // An exception from the OTP call, the account refresh, the save or
                // ActiveSubscription replaces the error text with a generic message. It is sent
                // both as an error, with its message and stack trace, and as a KO backend report.
                TxtErrorMessage = Constants.UNABLE_TO_PURCHASE_SUBSCRIPTION;

                AzureService.SendError("Subscription API", e, new Dictionary<string, string>
                {
                    { "Error", e.Message },
                    { "Trace", e.StackTrace }
                }, ActivityType.ERROR);

                Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
                keyValuePairs.Add("PageId", Constants.SUBSCRIPTION);
                keyValuePairs.Add("EventType", Constants.BACKENDRESPONS);
                keyValuePairs.Add("Status", "KO");
                keyValuePairs.Add("ReturnCode", e.Message);
                keyValuePairs.Add("System", "Backend");
                keyValuePairs.Add("Functionality", "getAccountSubcription");
                AzureService.SendReport(Constants.BACKENDRESPONS, keyValuePairs, ActivityType.EVENT);
            }
        }

        public void LogAzureSubScription()
        {
            AzureService.SendReport(Constants.SUBSCRIPTIONACTIVATION, new Dictionary<string, string>
                    {
                        { "PageId", "Subscription" },
                        { "EventType", Constants.SUBSCRIPTIONACTIVATION }
                    }, ActivityType.EVENT);
        }
        public bool EventFired { get; set; }

        /// <summary>
        /// The subscription flags on AppContext and Constants.IsSubscriptionPopup are set before
        /// navigating. Because HasSubscription is set to true just above, the first test comes down
        /// to !IsFirstLaunch. A later launch goes to the welcome page. A first launch with the
        /// tutorial not yet shown goes to the tutorial pre-page and hands over the navigation
        /// service. Otherwise the user goes to profile creation.
        /// </summary>
        void ActiveSubscription()
        {
            NavigationParameters param = new NavigationParameters();
            param.Add("page",Constants.HOMEPREV_PAGE);
            param.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);

            AppContext.HasSubscription = true;
            AppContext.AccountStatus = Constants.ACTIVE;
            Constants.IsSubscriptionPopup = true;

            if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
            {
                NavigateToPage(Constants.WELCOME_PAGE);
            }
            else if (!AppContext.IsTutorialShown)
            {
                TutorialNavigationService = _navigationService;
                NavigateToPage(Constants.TUTORIALPREPAGE, param);
            }
            else
            {
                NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters()
                {
                    {Constants.PREVIOUSPAGE,Constants.HOMEPREV_PAGE}
                });
            }
            // The success report is sent after navigation has been started.
            AzureService.SendReport("Subscription", new Dictionary<string, string>
                {
                    { "Status", "Success" },
                    { "PageId", "Subscription" },
                    { "EventType", "Subscription" }
                }, ActivityType.EVENT);
        }
        bool isPurchaseSucceeded = false;
        public bool IsPurchaseSucceeded { get { return isPurchaseSucceeded; } set { SetProperty(ref isPurchaseSucceeded, value); } }

        string errorMsg;
        public string ErrorMsg { get { return errorMsg; } set { SetProperty(ref errorMsg, value); } }

        /// <summary>
        /// Posts the purchase for AppContext.Id, clears ErrorMsg and returns true only for the OK
        /// result code. On that path it sets the same flags and chooses the page the same way as
        /// ActiveSubscription. A non-OK code puts the backend message in ErrorMsg and sends a
        /// failure report. An exception sends a KO backend report and the method returns false.
        /// </summary>
        async Task<bool> PurchaseSubscription()
        {
            try
            {
                PostPurchaseModelObj = await DataService.Purchase.PostAsync(AppContext.Id); 
                
                AzureService.SendBackendEvent(Constants.SUBSCRIPTION, "Purchase", PostPurchaseModelObj.Resultcode, PostPurchaseModelObj.Message);
                ErrorMsg = string.Empty;
                bool isPurchaseSucced = false;
                if (PostPurchaseModelObj.Resultcode.Equals(Constants.RESULT_OK))
                {
                    NavigationParameters param = new NavigationParameters();
                    param.Add("page", Constants.HOMEPREV_PAGE);
                    param.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);

                    AppContext.HasSubscription = true;
                    AppContext.AccountStatus = Constants.ACTIVE;
                    Constants.IsSubscriptionPopup = true;
                    if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                    {
                        NavigateToPage(Constants.WELCOME_PAGE);
                    }
                    else if (!AppContext.IsTutorialShown)
                    {
                        TutorialNavigationService = _navigationService;
                        NavigateToPage(Constants.TUTORIALPREPAGE, param);
                    }
                    else
                    {
                        NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters()
                        {
                            {Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE}
                        });
                    }
                    isPurchaseSucced = true;
                    AzureService.SendReport("Subscription", new Dictionary<string, string>
                    {
                        { "Status", "Success" },
                        {"PageId","Subscription"},
                        { "EventType", "Subscription"}
                    }, ActivityType.EVENT);
                }
                else
                {
                    isPurchaseSucced = false;
                    ErrorMsg = PostPurchaseModelObj.Message;

                    AzureService.SendReport("Subscription", new Dictionary<string, string>
                    {
                        { "Status", "Failure" },
                        {"PageId","Subscription"},
                        { "EventType", "Subscription"}
                    }, ActivityType.EVENT);
                }
                return isPurchaseSucced;
            }
            catch (Exception e)
            {
                Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
                keyValuePairs.Add("PageId", Constants.SUBSCRIPTION);
                keyValuePairs.Add("EventType", Constants.BACKENDRESPONS);
                keyValuePairs.Add("Status", "KO");
                keyValuePairs.Add("ReturnCode", e.Message);
                keyValuePairs.Add("System", "Backend");
                keyValuePairs.Add("Functionality", "Purchase");
                AzureService.SendReport(Constants.BACKENDRESPONS, keyValuePairs, ActivityType.EVENT);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Clears the shared previous-page marker when leaving this page.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            AppContext.PreviousPage = string.Empty;
        }

        /// <summary>
        /// Each arrival starts with empty number and OTP fields and with EventFired reset. An empty
        /// string passes the MobileNumber length check unchanged.
        /// </summary>
        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            MobileNumber = string.Empty; OTP = string.Empty;
            EventFired = false;
        }
    }
}
