/*
 * Drives an Android subscription pop-up in two steps: the page starts on step one,
 * GoToStepTwoCommand switches the visible step, and SubscriptionCommand posts a purchase for the
 * selected ProductItem through DataService. A successful result code marks the shared AppContext
 * as subscribed and active, navigates on and reports success through AzureService. Any other
 * result shows the backend message in TxtErrorMessage. Privacy and terms links open the web viewer
 * page behind the EventFired gate, which OnNavigatedTo reopens each time the page is shown.
 * Setting ProductItem writes its price into Title and Cost.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using System.Linq;
using System.Collections.Generic;
using EvriNia.ViewModels.Utilities;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Class to handle the operations regarding the US-24169 Subscription page using InApp Billing Free Android version
    /// </summary>
    public class AndroidPopUpSubscriptionPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Navigates to the web viewer page for the privacy or the terms and conditions entry.
        /// </summary>
        /// <param name="subcriptionPageParameters"></param>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            // Only the first entry of the dictionary is read, so it must hold at least one pair or
            // First throws. Both known keys open the web viewer with the entry's value as its
            // address, and any other key does nothing.
            if (subcriptionPageParameters.First().Key.Equals("Privacy"))
            {
                NavigateToWebViewerPage(subcriptionPageParameters.First().Value);
            }
            else if (subcriptionPageParameters.First().Key.Equals("TermsAndConditions"))
            {
                NavigateToWebViewerPage(subcriptionPageParameters.First().Value);
            }
        }

        /// <summary>
        /// Load WebViewerPage
        /// </summary>
        /// <param name="content"></param>
        private void NavigateToWebViewerPage(string content)
        {
            // Navigation happens only while EventFired is false; the flag is raised for the call
            // and lowered after it, and PurchaseSubscription tests the same flag.
            if (!this.EventFired)
            {
                this.EventFired = true;
                var parameter = new NavigationParameters();
                // The target address travels under the "Url" key, and the home page is recorded as
                // the page to return to.
                parameter.Add("Url", content);
                parameter.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                NavigateToPage(Constants.WEBVIEWER_PAGE, parameter);
                this.EventFired = false;
            }
        }


        private string mobileNumber;

        /// <summary>
        /// Represents the mobile number
        /// </summary>
        public string MobileNumber
        {
            get { return mobileNumber; }
            set
            {
                SetProperty(ref mobileNumber, value);
                // Input longer than Constants.MobileLength loses its last character once, so a
                // keystroke that pushes the number one past the limit is undone. The second
                // SetProperty raises the change again, so the binding sees the trimmed text.
                if (mobileNumber.Length > Constants.MobileLength)
                {
                    SetProperty(ref mobileNumber, mobileNumber.Remove(mobileNumber.Length - 1));
                }
            }
        }

        private string txtErrorMessage;

        /// <summary>
        /// Represents the error
        /// </summary>
        public string TxtErrorMessage
        {
            get => txtErrorMessage;
            set => SetProperty(ref txtErrorMessage, value);
        }

        private InAppPurchaseProduct _productItem;
        //Prop to handle the selected item from the Itemtapped event
        public InAppPurchaseProduct ProductItem
        {
            get
            {
                return _productItem;
            }
            set
            {
                SetProperty(ref _productItem, value);
                // Each "{PRICE}" placeholder in the label is replaced with the product's price;
                // for example, a Price of "2.99" turns "{PRICE}" into "2.99". The assigned value
                // must not be null, since its Price is read here.
                Title = Utilities.AndroidPopUpSubscriptionLabels.SubTitle.Replace("{PRICE}", _productItem.Price);
                Cost = Utilities.AndroidPopUpSubscriptionLabels.TextCost.Replace("{PRICE}", _productItem.Price);
            }
        }

        /// <summary>
        /// Until a product is chosen, Title shows the raw label with a trailing space and its
        /// placeholder unfilled; Cost starts the same way.
        /// </summary>
        private string title = Utilities.AndroidPopUpSubscriptionLabels.SubTitle + " ";

        /// <summary>
        /// Title where you want to see and connect
        /// </summary>
        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        private string cost = Utilities.AndroidPopUpSubscriptionLabels.TextCost + " ";

        /// <summary>
        /// Represents cost
        /// </summary>
        public string Cost
        {
            get => cost;
            set => SetProperty(ref cost, value);
        }

        /// <summary>
        /// IsStepOne and IsStepTwo are switched together only in GoToStepTwo, so the page shows
        /// step one first and then step two, and nothing here goes back.
        /// </summary>
        private bool isStepOne = true;
        public bool IsStepOne
        {
            get => isStepOne; set => SetProperty(ref isStepOne, value);
        }

        private bool isStepTwo = false;

        /// <summary>
        /// Promo code step will be visible when this property value is true
        /// </summary>
        public bool IsStepTwo
        {
            get => isStepTwo; set => SetProperty(ref isStepTwo, value);
        }

        /// <summary>
        /// Model to save the posted purchase data
        /// </summary>
        public PurchaseModel PostPurchaseModelObj { get; set; }

        /// <summary>
        /// Command to handle the terms and conditions
        /// </summary>
        public DelegateCommand OpenTermsAndConditions { get; set; }

        /// <summary>
        /// Command to handle the go to step2
        /// </summary>
        public DelegateCommand GoToStepTwoCommand { get; set; }

        /// <summary>
        /// Command to handle the purchase
        /// </summary>
        public DelegateCommand SubscriptionCommand { get; set; }

        /// <summary>
        /// Azure service interface
        /// </summary>
        public IVisualStudioAppCenterService AzureService { get; set; }

        /// <summary>
        /// Backend service interface
        /// </summary>
        public ITelecomVASAPI DataService { get; set; }

        /// <summary>
        /// Unlike the other properties, this has no change notification; it gates navigation in
        /// NavigateToWebViewerPage and PurchaseSubscription.
        /// </summary>
        public bool EventFired
        {
            get => eventFired;
            set => eventFired = value;
        }
        private bool eventFired = false;

        private bool isActivityVisible;
        public bool IsActivityVisible
        {
            get
            {
                return isActivityVisible;
            }
            set
            {
                SetProperty(ref isActivityVisible, value);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AndroidPopUpSubscriptionPageViewModel()
        {
            // Only the backend client is created here; AzureService must be assigned before any
            // purchase or logging call, since those use it directly.
            this.DataService = new TelecomVASAPI();

            OpenTermsAndConditions = new DelegateCommand(() =>
            {
                NavigateToWebViewerPage(AppContext.Configuration.Termsandconditions);
            });
            GoToStepTwoCommand = new DelegateCommand(GoToStepTwo);
            // Starts the purchase without waiting for it, so the command returns while the backend
            // call is still pending.
            SubscriptionCommand = new DelegateCommand(() =>
            {
                PurchaseSubscription();
            });
        }

        /// <summary>
        /// Method to go to step2
        /// </summary>
        private void GoToStepTwo()
        {
            IsStepOne = false;
            IsStepTwo = true;
        }

        /// <summary>
        /// This asynchronous method performs the InApp purchase and updates the AppContext.
        /// </summary>
        private async Task<bool> PurchaseSubscription()
        {
            try
            {
                //Posting the purchase
                PurchaseModel purchaseResultTemp = await this.DataService.Purchase.PostAsync(AppContext.Id, ProductItem.Id);

                AzureService.SendBackendEvent(Constants.INAPPSUBSCRIPTION_PAGE, "Purchase", purchaseResultTemp.Resultcode, purchaseResultTemp.Message);

                bool result;
                // Only Constants.RESULT_OK counts as success; any other code leaves the
                // subscription flags untouched and shows the backend message instead.
                if (purchaseResultTemp.Resultcode.Equals(Constants.RESULT_OK))
                {
                    NavigationParameters parameter = new NavigationParameters();
                    parameter.Add("page", Constants.HOMEPREV_PAGE);
                    parameter.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                    // The shared AppContext is updated before navigating, so view models reading
                    // it afterwards see the account as subscribed and active.
                    AppContext.HasSubscription = true;
                    AppContext.AccountStatus = Constants.ACTIVE;

                    if (!this.EventFired)
                    {
                        // The flag is not lowered on this path, so further navigation from this
                        // view model waits until OnNavigatedTo clears it.
                        EventFired = true;
                        // With HasSubscription set true just above, this test leads to the welcome
                        // page, with no navigation parameters.
                        if (AppContext.HasSubscription)
                        {
                            NavigateToPage(Constants.WELCOME_PAGE, null);

                        }
                        else if (!AppContext.IsTutorialShown)
                        {
                            // The tutorial uses this view model's navigation service, stored in
                            // the static property shared by all view models.
                            TutorialNavigationService = _navigationService;
                            NavigateToPage(Constants.TUTORIALPREPAGE, parameter);
                        }
                        else
                        {
                            NavigateToPage(Constants.CREATEPROFILE_PAGE, new NavigationParameters { { Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE } });
                        }
                    }

                    result = true;

                    AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string>
                    {
                        { "Status", "Success" },
                        { "EventType", Constants.SUBSCRIPTION },
                        { "PageId", Constants.HOME },
                    }, ActivityType.EVENT);
                }
                else
                {
                    TxtErrorMessage = purchaseResultTemp.Message;
                    result = false;
                    AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string>
                    {
                        { "Status", "Failure" },
                        { "EventType", Constants.SUBSCRIPTION },
                        { "PageId", Constants.HOME },
                    }, ActivityType.EVENT);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed post, is sent as an error with its message and
                // stack trace, plus a backend-failure report. The method then returns false
                // without changing TxtErrorMessage or AppContext.
                AzureService.SendError(Constants.HOME, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string>
                {
                    { "PageId", Constants.HOME },
                    { "EventType", Constants.CONTENTERROR },
                    { "Status", "KO" },
                    { "ReturnCode", ex.Message },
                    { "System", "Backend" },
                    { "Functionality", "Purchase" }
                }, ActivityType.EVENT);
                return false;
            }
        }

        /// <summary>
        /// Method to log the subscription activation into the app center.
        /// </summary>
        public void LogAzureSubScription()
        {
            // Sends only an activation event with a fixed page id and changes no state.
            AzureService.SendReport(Constants.SUBSCRIPTIONACTIVATION, new Dictionary<string, string>
            {
                { "PageId", "Subscription" },
                { "EventType", Constants.SUBSCRIPTIONACTIVATION }
            }, ActivityType.EVENT);
        }

        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            // Leaving the page clears the previous-page value held in the shared AppContext.
            AppContext.PreviousPage = string.Empty;
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            // Reopens the EventFired gate on each arrival, including after a successful purchase
            // left it raised.
            EventFired = false;
        }
    }
}
