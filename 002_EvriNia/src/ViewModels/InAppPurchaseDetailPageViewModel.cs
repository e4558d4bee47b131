using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using Prism.Services;
using EvriNia.IDependencyServices;
using EvriNia.DAL;
using Xamarin.Forms;
using EvriNia.DAL.Models;
using EvriNia.Utilities;
using EvriNia.ServiceImplemetation;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prism.Commands;
using Prism.Events;
using EvriNia.Services;


namespace EvriNia.ViewModels
{
    /// <summary>
    /// In App Purchase Page ViewModel
    /// </summary>
    public class InAppPurchaseDetailPageViewModel : BaseViewModel
    {
        //Dictionary to update InAppPurchase page
        public Dictionary<string, string> InAppPageParameters { get; set; }

        //App center service
        public IVisualStudioAppCenterService AzureService { get; set; }

        //API Service
        public ITelecomVASAPI Service { get; set; }

        public SaveAndLoadService localDataService;

        //IsiOS
        bool isiOS = false;

        //Is SpinnerVisible
        bool isActivityVisible = false;

        //Is PopUpAndroidSubscriptionVisible
        bool isPopUpAndroidSubscriptionVisible = false;

        //IsiOS
        public bool IsiOS { get { return isiOS; } set { SetProperty(ref isiOS, value); } }

        //Is SpinnerVisible
        public bool IsActivityVisible { get { return isActivityVisible; } set { SetProperty(ref isActivityVisible, value); } }

        /// <summary>
        /// Gets or sets the IsPopUpAndroidSubscriptionVisible
        /// </summary>
        public bool IsPopUpAndroidSubscriptionVisible { get { return isPopUpAndroidSubscriptionVisible; } set { SetProperty(ref isPopUpAndroidSubscriptionVisible, value); }  }

        //item is in-app purchase products
        InAppPurchaseProduct _product;



        /// <summary>
        /// Gets or sets an in-app purchas items
        /// </summary>
        public InAppPurchaseProduct ProductItem { get { return _product; } set { SetProperty(ref _product, value); } }

        //imagre url path
        string _urlImage;

        /// <summary>
        /// Gets or sets the imageurl
        /// </summary>
        public string UrlImage { get { return _urlImage; } set { SetProperty(ref _urlImage, value); } }

        //title
        string _title;



        /// <summary>
        /// Gets or sets the Title
        /// </summary>
        public string Title { get { return _title; } set { SetProperty(ref _title, value); } }

        //description
        string _description;

        /// <summary>
        /// Gets or sets the Description
        /// </summary>
        public string Description { get { return _description; } set { SetProperty(ref _description, value); } }

        //Error message for purchase
        string _txtErrorMessage;

        /// <summary>
        /// Gets or sets the TxtErrorMessage
        /// </summary>
        public string TxtErrorMessage { get { return _txtErrorMessage; } set { SetProperty(ref _txtErrorMessage, value); } }

        //Button title 
        string _buttonActionTitle;

        /// <summary>
        /// Gets or sets the ButtonActionTitle
        /// </summary>
        public string ButtonActionTitle { get { return _buttonActionTitle; } set { SetProperty(ref _buttonActionTitle, value); } }

        bool isLogged = false;

        //Privacy click command
        public DelegateCommand PrivacyCommand{ get; set; }

        //Terms And Conditions click command
        public DelegateCommand TermsAndConditionsCommand { get; set; }

        /// <summary>
        /// Flag used for WebViewer navigation event
        /// </summary>
        bool eventFired;

        /// <summary>
        /// Gets or sets the flag for EventFired
        /// </summary>
        public bool EventFired { get { return eventFired; } set { eventFired = value; } }

        //OpenELUACommand
        public DelegateCommand OpenELUACommand { get; set; }

        //CloseELUACommand
        public DelegateCommand CloseELUACommand { get; set; }

        //Flag to shows the ELUA popup
        bool isELUAPopUpVisible;

        /// <summary>
        /// Gets or sets IsELUAPopUpVisible property which updates Is ELUA PopUp Visible
        /// </summary>
        public bool IsELUAPopUpVisible { get { return isELUAPopUpVisible; } set { SetProperty(ref isELUAPopUpVisible, value); } }

        /// <summary>
        /// OTP model
        /// </summary>
        public OTPModel OTPModelObj { get; set; }

        /// <summary>
        /// Purchase model
        /// </summary>
        public PurchaseModel PurchaseModelObj { get; set; }

        bool isPurchaseSucceeded;
        /// <summary>
        /// Gets or sets the IsPurchaseSucceeded
        /// </summary>
        public bool IsPurchaseSucceeded { get { return isPurchaseSucceeded; } set { SetProperty(ref isPurchaseSucceeded, value); } }

        string errorMsg;

        //Error message for purchase
        public string ErrorMsg { get { return errorMsg; } set { SetProperty(ref errorMsg, value); } }

        //go Back
        public DelegateCommand GoBackCommand { get; set; }

        //Flag for active subscription
        bool isActiveted;
        //service
        public IInAppPurchaseService InAppPurchaseService;

        //Subscription button click command
        public DelegateCommand SubscriptionButtonItemClickCommand { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InAppPurchaseDetailPageViewModel" /> class
        /// </summary>
        /// <param name="navigationService">Param of type NavigationPage, is a page that provides a navigation bar and the ability to navigate to other pages</param>
        /// <param name="telecomVASAPI">Param of type TelecomVASAPI</param>
        /// <param name="azureService">Param of type IVisualStudioAppCenterService, is an interface class that provides abstact methods to call shared methods that are defined in the child class</param>
        public InAppPurchaseDetailPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService, ISleepUtil sleepUtil) : base(navigationService)
        {
            AzureService = azureService;
            Service = telecomVASAPI;
            _navigationService = navigationService;
            localDataService = new SaveAndLoadService();

            //TermsAndCondition command
            TermsAndConditionsCommand = new DelegateCommand(TermsAndConditions);

            //Privacy command
            PrivacyCommand = new DelegateCommand(Privacy);

            //Init the property
            InitViewModel();
        }



        /// <summary>
        /// Intialize all the properties and command
        /// </summary>
        void InitViewModel()
        {
            // EventFired is one tap guard shared by every command on this page. Most handlers set
            // it and clear it again in a finally or catch.
            EventFired = false;
            //Sets the initial logged flag to false
            isLogged = false;

            //Goes to the previous page
            GoBackCommand = new DelegateCommand(NavigateGoBack);
            IsActivityVisible = false;
            // Starts as an empty product. OnNavigatedTo fills it from the navigation parameters,
            // and PurchaseiOSItem reads its Id.
            ProductItem = new InAppPurchaseProduct();
            IsPopUpAndroidSubscriptionVisible = false;

            //Check the platform is iOS or not
            if (Device.RuntimePlatform == "iOS")
            {
                //Sets the IsiOS property to true
                IsiOS = true;

                //Gets the instance of the InApp servie
                InitInAppService();

                //Sets the click command for the subscribe buttons
                SubscriptionButtonItemClickCommand = new DelegateCommand(PurchaseiOSItem);

                //Ask for the login
                InAppPurchaseService.ItunesLogin();

                //Opens the ELUA popup
                OpenELUACommand = new DelegateCommand(() => IsELUAPopUpVisible = true);

                //Closes the ELUA popup
                CloseELUACommand = new DelegateCommand(() => IsELUAPopUpVisible = false);
            }
            else
            {
                //Sets the click command for the subscribe buttons
                SubscriptionButtonItemClickCommand = new DelegateCommand(PurchaseAndroidItem);
            }

            AccountCredential.GetCamapginReferrer();
        }

        /// <summary>
        /// Opens the privacy page
        /// </summary>
        public void Privacy()
        {
            try
            {
                // If EventFired is already set, this call only clears it. A tap that finds the
                // flag busy is dropped and the next tap can navigate.
                if (AppContext != null && AppContext.Configuration != null && !string.IsNullOrEmpty(AppContext.Configuration.Privacy) && !EventFired)
                {
                    EventFired = true;
                    InAppPageParameters = new Dictionary<string, string>();
                    InAppPageParameters.Add("Privacy", AppContext.Configuration.Privacy);
                    NavigationForInApprPageEvents(InAppPageParameters);
                }
                else
                {
                    EventFired = false;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Opens the terms and conditions page
        /// </summary>
        public void TermsAndConditions()
        {
            try
            {
                // Same rule as Privacy: a busy flag is cleared without navigating.
                if (AppContext != null && AppContext.Configuration != null && !string.IsNullOrEmpty(AppContext.Configuration.Termsandconditions) && !EventFired)
                {
                    EventFired = true;
                    InAppPageParameters = new Dictionary<string, string>();
                    InAppPageParameters.Add("TermsAndConditions", AppContext.Configuration.Termsandconditions);
                    NavigationForInApprPageEvents(InAppPageParameters);
                }
                else
                {
                    EventFired = false;
                }
            }
            catch (Exception ex)
            {

            }
        }

        //Event handler method in case of login requested finished
        void InAppPurchaseService_RequestLoginFinished(object sender, EventArgs e)
        {
            isLogged = true;
            SubscriptionOperation();
        }

        //Event handler method in case of login requested failed
        void InAppPurchaseService_RequestLoginError(object sender, EventArgs e)
        {
            //If not logged it asks for the login
            InAppPurchaseService.ItunesLogin();
        }

        //Event handler method in case of purchase requested finished
        void InAppPurchaseService_RequestPurchaseFinished(object sender, ProductEventArgs e)
        {
            //Calls iTunes to check if the subscription status is active
            VerifySubscriptionAsync();
        }

        //Event handler method in case of product requested finished
        void InAppPurchaseService_RequestProductFinished(object sender, ProductEventArgs e)
        {
            isActivityVisible = false;
        }

        //Event handler method in case of purchase requested failed
        void InAppPurchaseService_RequestPurchaseFailed(object sender, ProductEventArgs e)
        {
            IsActivityVisible = false;
        }

        //Purchase method
        void PurchaseiOSItem()
        {
            try
            {
                if (!EventFired)
                {
                    //Sets the activitity indicator view to true
                    IsActivityVisible = true;

                    //Sets the event fired to true
                    EventFired = true;

                    //Calls the method to start the purchase
                    InAppPurchaseService.PurchaseProduct(ProductItem.Id);
                }
            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                // Runs on every tap, even when the guard skipped the purchase or PurchaseProduct
                // threw. The flag is released as soon as PurchaseProduct returns, and the
                // ABBONAMENTOOK action is tracked each time.
                EventFired = false;
                ADBMobileService.TrackAction(Constants.ABBONAMENTOOK, new Dictionary<string, object>(), AppContext);
            }
        }

        void PurchaseAndroidItem()
        {
            try
            {
                if (!EventFired)
                {
                    //Sets the event fired to true
                    EventFired = true;

                    //Update the PopUp to shows the popup
                    IsPopUpAndroidSubscriptionVisible = true;

                }
            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                // The flag is released right after the popup is shown, so it only blocks re-entry
                // within this same call.
                EventFired = false;
            }
        }

        #region Verify the subscription

        /// <summary>
        /// Method to check if the subscription is active, with an interval of 5 sec for max 10 times
        /// </summary>
        async Task VerifySubscriptionAsync()
        {
            // The spinner stays on until the loop ends, either on activation or after the last
            // pass.
            IsActivityVisible = true;

            bool exit = false;

            int count = 0;

            while (!exit)
            {
                count++;

                // The exit flag is only tested at the top of the next pass, so the pass that sets
                // it still calls SubscriptionOperation and waits 5 seconds. With no activation
                // that gives 11 calls, counts 1 to 10 and then count 11 setting exit, about 55
                // seconds of waiting in all.
                if (count > 10 || isActiveted)
                {
                    IsActivityVisible = false;
                    exit = true;
                }

                // SubscriptionOperation is async void and is not awaited here. If the previous
                // tick is still waiting on the backend, EventFired is still set and this tick does
                // nothing.
                SubscriptionOperation();

                await Task.Delay(5000);
            }
        }

        //Verifies the subscription state and creates a new account
        async void SubscriptionOperation()
        {
            try
            {
                // isActiveted is never reset. Once a receipt has verified as active, every later
                // call is a no-op for this view model.
                if (!EventFired && !isActiveted)
                {
                    EventFired = true;
                    //Requests the receipt from the iTunes
                    var receipt = InAppPurchaseService.RequestLogin();

                    AppleStoreStatus status;
                    //If id is null or empty
                    if (String.IsNullOrEmpty(AppContext.Id))
                    {
                        //sends the receipt
                        //The response contains the status of the user's subscription
                        status = (await Service.VerifyiOSSubscription.PostWithOperationResponseAsync(receipt)).Body.AppleStoreStatus;
                    }
                    else if (AppContext.Id.Length > 15)
                    {
                        //if msisdn exist
                        //The response contains the status of the user's subscription
                        status = (await Service.VerifyiOSSubscription.PostWithOperationResponseAsync(receipt, null, AppContext.Id)).Body.AppleStoreStatus;
                    }
                    else
                    {
                        //if id exist
                        //The response contains the status of the user's subscription
                        status = (await Service.VerifyiOSSubscription.PostWithOperationResponseAsync(receipt, AppContext.Id)).Body.AppleStoreStatus;

                    }

                    // A null SubscriptionStatus throws here and lands in the catch below, so that
                    // tick counts as not active.
                    if (status != null && status.SubscriptionStatus.Equals(Constants.ACTIVE))
                    {
                        //iTunes Enters if the user's subscription is Active
                        isActiveted = true;

                        //sets the msisdn 
                        AppContext.Id = status.SubscriptionId;

                        AppContext.AccountStatus = status.SubscriptionStatus;

                        Constants.StatoUtente = status.ServiceCode;

                        TrackCampaignReferrer();

                        //Saves the preferences
                        if (localDataService.SaveJsonAsync(AppContext))
                        {

                            //Goes to the ExtendedSplash page
                            string page = Constants.EXTENDEDsPLASH_PAGE;

                            // Go to page
                            NavigationParameters nav = new NavigationParameters();
                            nav.Add(Constants.PREVIOUSPAGE, Constants.INAPPSUBSCRIPTION_PAGE);

                            NavigateToPage(page, nav);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                // Runs even when the guard skipped the body, so a tick also clears an EventFired
                // that another command set and has not finished with.
                EventFired = false;
            }
        }

        #endregion

        #region Subscription creation for legacy

        /// <summary>
        /// User creation logic if mobilenumber and OTP entered sucessfully and also In-App purchase places
        /// </summary>
        /// <param name="mobileNumberAndOTP">Param of type Dictionary<string, string></param>
        /// <returns></returns>
        public async Task NavigationForSubscriptionPage(Dictionary<string, string> mobileNumberAndOTP)
        {
            // A fresh model for each attempt, so ErrorMsg and the result code never come from an
            // earlier purchase.
            PurchaseModelObj = new PurchaseModel();
            try
            {
                // When an id is already stored, the OTP step is skipped and mobileNumberAndOTP is
                // never read.
                if (!string.IsNullOrEmpty(AppContext.Id))
                {
                    if (await PurchaseSubscription())
                    {
                        IsPurchaseSucceeded = true;
                    }
                    else
                    {
                        IsPurchaseSucceeded = false;
                    }
                }
                else
                {
                    OTPModelObj = new OTPModel();
                    // Only the first pair is used, the key as the mobile number and the value as
                    // the code. An empty dictionary throws and ends in the generic purchase error
                    // below.
                    var pair = mobileNumberAndOTP.First();

                    //pass the mobilenumber and otp to validate
                    OTPModelObj = await Service.OTP.GetAsync(pair.Key, pair.Value);

                    AzureService.SendBackendEvent(Constants.INAPPSUBSCRIPTIONDETAIL_PAGE, "OTP", OTPModelObj.Resultcode, OTPModelObj.Message);

                    // Both a RESULT_OK code and a non-null ID are required. An OK code with no ID
                    // is handled as a failure and shows the backend message.
                    if (OTPModelObj.Resultcode.Equals(Constants.RESULT_OK) && OTPModelObj.ID != null)
                    {
                        AppContext.Id = OTPModelObj.ID;

                        AppContext.ActivationDate = DateTime.Now;

                        // Must finish before the check below, which reads AppContext.AccountStatus
                        // as it stands after this call.
                        await AccountDetails.GetAccountDetails();

                        if (AppContext.AccountStatus != Constants.ACTIVE)
                        {
                            if (await PurchaseSubscription())
                            {
                                IsPurchaseSucceeded = true;
                            }
                            else
                            {
                                IsPurchaseSucceeded = false;
                            }
                        }
                        else
                        {
                            // The account is already active, so no purchase call is made; only the
                            // flags are set and the navigation runs.
                            ActiveSubscription();
                            IsPurchaseSucceeded = true;
                        }

                    }
                    else
                    {
                        IsPurchaseSucceeded = false;

                        ErrorMsg = OTPModelObj.Message;
                    }
                }
                // AppContext is saved on every path that reaches here, including a failed OTP or
                // purchase. The return value is not checked.
                SaveAndLoadService sl = new SaveAndLoadService();
                sl.SaveJsonAsync(AppContext);

                // Sent whenever no exception escaped, whatever IsPurchaseSucceeded ended as. The
                // per-purchase success and failure reports are sent inside PurchaseSubscription.
                AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string>{ { "Status", "Success" }, { "EventType", Constants.SUBSCRIPTION }, { "PageId", Constants.INAPPSUBSCRIPTIONDETAIL_PAGE } }, ActivityType.EVENT);
            }
            catch (Exception ex)
            {
                IsPurchaseSucceeded = false;
                ErrorMsg = Constants.UNABLE_TO_PURCHASE_SUBSCRIPTION;
                AzureService.SendError("Subscription API", ex, new Dictionary<string, string> { { "Error", ex.Message }, { "Trace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.INAPPSUBSCRIPTIONDETAIL_PAGE }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "OTP" } }, ActivityType.EVENT);
            }

        }

        //Call the method of service to purchase subscription
        async Task<bool> PurchaseSubscription()
        {
            try
            {
                if (ProductItem != null)
                {
                    var result = await Service.Purchase.PostAsync(AppContext.Id, ProductItem.Id);
                    PurchaseModelObj = result;
                    AzureService.SendBackendEvent(Constants.INAPPSUBSCRIPTIONDETAIL_PAGE, "Purchase", PurchaseModelObj.Resultcode, PurchaseModelObj.Message);
                }

                bool flag = false;

                // When ProductItem is null no request is made, and this reads the PurchaseModelObj
                // the caller set.
                if (PurchaseModelObj.Resultcode.Equals(Constants.RESULT_OK))
                {
                    //Navigation parameter to update props for reset
                    NavigationParameters navParameterToGoHome = new NavigationParameters();
                    navParameterToGoHome.Add("page", Constants.HOMEPREV_PAGE);
                    navParameterToGoHome.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                                     
                    // Set before the branch below. Because HasSubscription is now true, the
                    // welcome page is chosen whenever IsFirstLaunch is false, and the tutorial or
                    // profile pages are reached only on a first launch.
                    AppContext.HasSubscription = true;
                    AppContext.AccountStatus = Constants.ACTIVE;


                    // Fire-and-forget: the navigation below does not wait for the campaign post.
                    TrackCampaignReferrer();

                    //Navigate to Create Profile page
                    if (!EventFired)
                    {
                        // The flag is not cleared anywhere in this method. If it was already set,
                        // navigation is skipped but true is still returned.
                        EventFired = true;

                        if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                        {
                            NavigateToPage(Constants.WELCOME_PAGE);
                        }
                        else if (!AppContext.IsTutorialShown)
                        {
                            TutorialNavigationService = _navigationService;
                            NavigateToPage(Constants.TUTORIALPREPAGE, navParameterToGoHome);
                        }
                        else
                        {
                            NavigationParameters nav = new NavigationParameters();
                            nav.Add(Constants.PREVIOUSPAGE, Constants.HOMEPREV_PAGE);
                            NavigateToPage(Constants.CREATEPROFILE_PAGE, nav);
                        }
                    }

                    flag = true;

                    AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string> { { "Status", "Success" }, { "EventType", Constants.SUBSCRIPTION }, { "PageId", Constants.INAPPSUBSCRIPTIONDETAIL_PAGE } }, ActivityType.EVENT);
                }
                else
                {
                    ErrorMsg = PurchaseModelObj.Message;
                    flag = false;

                    AzureService.SendReport(Constants.SUBSCRIPTION, new Dictionary<string, string> { { "Status", "Failure" }, { "EventType", Constants.SUBSCRIPTION }, { "PageId", Constants.INAPPSUBSCRIPTIONDETAIL_PAGE } }, ActivityType.EVENT);
                }
                return flag;
            }
            catch (Exception ex)
            {
                AzureService.SendError(Constants.INAPPSUBSCRIPTIONDETAIL_PAGE, ex, new Dictionary<string, string> { { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.INAPPSUBSCRIPTIONDETAIL_PAGE }, { "EventType", Constants.CONTENTERROR }, { "Status", "KO" }, { "ReturnCode", ex.Message }, { "System", "Backend" }, { "Functionality", "Purchase" } }, ActivityType.EVENT);
                // Any exception, including one from a null Resultcode, is reported and returned as
                // false.
                return false;
            }

        }

        /// <summary>
        /// async void with its own catch, so no failure reaches the caller. The stored referrer is
        /// cleared only after an OK result, so a failed post keeps it for the next call.
        /// </summary>
        async void TrackCampaignReferrer()
        {
            try
            {
                if (AppContext.Id != null)
                {
                    string refferrer = AccountCredential.GetCamapginReferrer();
                    if (!string.IsNullOrEmpty(refferrer))
                    {
                        var result = new BaseModel();

                        CampaignRequest campaignRequest = new CampaignRequest {SO = Constants.Platform, Idaccount = AppContext.Id, Url = refferrer };

                        result = await Service.Campaign.PostAsync(campaignRequest);

                        if (result.Resultcode.Equals(Constants.RESULT_OK))
                        {
                            AccountCredential.SetCampaignReferrer(string.Empty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string refferrer = AccountCredential.GetCamapginReferrer();
                AzureService.SendError("Campaign Tracker API", ex, new Dictionary<string, string> { { "Error", ex.Message }, { "Trace", ex.StackTrace }, { "refferrer", refferrer } }, ActivityType.ERROR);
            }
        }

        #endregion

        #region Active subscription

        //Method to call for active subscription
        void ActiveSubscription()
        {
            //Navigation parameter to update props for reset
            NavigationParameters navParameterToGoHome = new NavigationParameters();
            navParameterToGoHome.Add("page", Constants.HOMEPREV_PAGE);
            // Unlike PurchaseSubscription, this route records this page as the previous page
            // rather than HOMEPREV.
            navParameterToGoHome.Add(Constants.PREVIOUSPAGE, Constants.INAPPSUBSCRIPTIONDETAIL_PAGE);

            AppContext.HasSubscription = true;
            AppContext.AccountStatus = Constants.ACTIVE;

            //Navigate to Create Profile page
            if (!EventFired)
            {
                EventFired = true;
                // HasSubscription was set just above, so this branch is taken whenever
                // IsFirstLaunch is false.
                if (!AppContext.IsFirstLaunch && AppContext.HasSubscription)
                {
                    NavigateToPage(Constants.WELCOME_PAGE);
                }
                else if (!AppContext.IsTutorialShown)
                {
                    TutorialNavigationService = _navigationService;
                    NavigateToPage(Constants.TUTORIALPREPAGE, navParameterToGoHome);
                }
                else
                {
                    NavigationParameters nav = new NavigationParameters();
                    nav.Add(Constants.PREVIOUSPAGE, Constants.INAPPSUBSCRIPTIONDETAIL_PAGE);
                    NavigateToPage(Constants.CREATEPROFILE_PAGE, nav);
                }
            }
        }
        #endregion

        /// <summary>
        /// Method to navigate to go back
        /// </summary>
        public void NavigateGoBack()
        {
            // GoBack is not awaited, and the flag is cleared right after in every case. It only
            // guards against re-entry during this call.
            if(_navigationService != null && !EventFired)
            {
                EventFired = true;
                //Calls the goback method from navigation service
                _navigationService.GoBack();
            }
            EventFired = false;
        }


        /// <summary>
        /// NavigationForInApprPageEvents method to Display the ELUA and Disclaimer page
        /// </summary>
        /// <param name="subcriptionPageParameters">Param of type Dictionary<string, string></param>
        public void NavigationForInApprPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            try
            {
                // Only the first entry is read. An empty dictionary throws, and the catch clears
                // the flag. An unmatched key does nothing and leaves the flag as it was.
                var pair = subcriptionPageParameters.First();
                //Based on the key the navigation happens
                if (pair.Key.Equals("Privacy"))
                {
                    NavigateToWebViewerPage(pair.Value);
                }
                else if (pair.Key.Equals("TermsAndConditions"))
                {
                    NavigateToWebViewerPage(pair.Value);
                }
            }
            catch (Exception ex)
            {
                EventFired = false;
            }

        }                

        /// <summary>
        /// Unsubscribes from the In-App service events when leaving the page
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            // Removes the handlers Subscribe added on other platforms; OnNavigatedTo adds them again.
            if (Device.RuntimePlatform != "iOS")
            {
                try
                {
                    eventAggregator.GetEvent<SleepPageSelectionEvent>().Unsubscribe(NavigationForSleep);
                    Plugin.Connectivity.CrossConnectivity.Current.ConnectivityChanged -= Current_ConnectivityChanged;
                }
                catch (Exception ex)
                {

                }
            }
            // Removes the handlers InitInAppService added on iOS. The service is the
            // DependencyService global instance, so a handler left attached would keep this view
            // model reachable from it.
            if(Device.RuntimePlatform == "iOS")
            {
                //Unsubscribes from events
                InAppPurchaseService.RequestLoginError -= InAppPurchaseService_RequestLoginError;
                InAppPurchaseService.RequestProductFinished -= InAppPurchaseService_RequestProductFinished;
                InAppPurchaseService.RequestPurchaseFinished -= InAppPurchaseService_RequestPurchaseFinished;
                InAppPurchaseService.RequestPurchaseFailed -= InAppPurchaseService_RequestPurchaseFailed;
            }            
        }

        /// <summary>
        /// Sets the In-App service, and subscribe to events
        /// </summary>
        void InitInAppService()
        {           
            //Gets in the dependency injection a IInAppPurchaseService class
            InAppPurchaseService = DependencyService.Get<IInAppPurchaseService>(DependencyFetchTarget.GlobalInstance);

            //Subscribes to events
            InAppPurchaseService.RequestLoginError += InAppPurchaseService_RequestLoginError;
            // Each handler here must have a matching removal in OnNavigatedFrom.
            InAppPurchaseService.RequestProductFinished += InAppPurchaseService_RequestProductFinished;
            InAppPurchaseService.RequestPurchaseFinished += InAppPurchaseService_RequestPurchaseFinished;
            InAppPurchaseService.RequestPurchaseFailed += InAppPurchaseService_RequestPurchaseFailed;

        }

        /// <summary>
        /// Intialize the value to pass from the previous page
        /// </summary>
        /// <param name="parameters">Param of type NavigationParameters</param>
        public override void OnNavigatedTo(NavigationParameters parameters)
        {

            // On other platforms every arrival calls Subscribe, which also clears any EventFired
            // left set by the last navigation away.
            if (Xamarin.Forms.Device.RuntimePlatform != "iOS")
            {
                Subscribe();              
            }

            if (ProductItem == null)
            {
                ProductItem = new InAppPurchaseProduct();
            }

            //Get the parameters passed from the previous page
            if (parameters.Count > 0 && parameters != null)
            {
                foreach (var q in parameters)
                {
                    if (q.Key == Constants.purchaseId)
                    {
                        // Convert.ToString turns a null value into an empty string. Keys that are
                        // absent leave the earlier ProductItem values unchanged.
                        ProductItem.Id = Convert.ToString(q.Value);
                    }
                    if (q.Key == Constants.purchaseTitle)
                    {
                        ProductItem.Title = Convert.ToString(q.Value);
                    }
                    if (q.Key == Constants.purchaseDescription)
                    {
                        ProductItem.Description = Convert.ToString(q.Value);
                    }
                    if (q.Key == Constants.purchasePrice)
                    {
                        ProductItem.Price = Convert.ToString(q.Value);
                    }
                    if (q.Key == Constants.purchaseImageUrL)
                    {
                        ProductItem.ImageUrl = Convert.ToString(q.Value);
                    }
                }

                // Built only when parameters arrived. For example, ImageUrl "img.png" with a
                // ScreenWidth of 375 gives "img.png?width=375". A URL that already has a query
                // string gets a second '?'.
                UrlImage = ProductItem.ImageUrl + "?width=" + App.ScreenWidth.ToString(); 
                Title = ProductItem.Title;
                Description = ProductItem.Description;
                
            }
        }

        /// <summary>
        /// NavigationForSubscriptionPage method to Display the ELUA and Disclaimer page
        /// </summary>
        /// <param name="subcriptionPageParameters">Param of type Dictionary<string, string></param>
        public void NavigationForSubscriptionPageEvents(Dictionary<string, string> subcriptionPageParameters)
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    // The flag is set before First() is called, so an empty dictionary still ends
                    // with the flag cleared by the catch.
                    var pair = subcriptionPageParameters.First();
                    //Based on the key the navigation happens
                    if (pair.Key.Equals("Privacy"))
                    {
                        //Navigate to the web viewer page
                        NavigateToWebViewerPage(pair.Value);
                    }
                    else if (pair.Key.Equals("TermsAndConditions"))
                    {
                        //Navigate to the web viewer page
                        NavigateToWebViewerPage(pair.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                EventFired = false;
            }

        }

        /// <summary>
        /// Method to Navigate to webviewer page
        /// </summary>
        /// <param name="url">Param of type string</param>
        public void NavigateToWebViewerPage(string url)
        {
            try
            {
                // Navigation parameter
                NavigationParameters nav = new NavigationParameters();
                nav.Add("Url", url);
                nav.Add(Constants.PREVIOUSPAGE, Constants.DISCLAIMER_PAGE);
                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.WEBVIEW }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.DISCLAIMER }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
                NavigateToPage(Constants.WEBVIEWER_PAGE, nav);
            }
            catch (Exception ex)
            {
                // If the report or the navigation throws, the flag is cleared so the link can be
                // tapped again.
                EventFired = false;
            }
        }


        /// <summary>
        /// Subscribe to events
        /// </summary>
        public void Subscribe()
        {
            // Cleared first so that a flag left set before leaving the page does not block
            // commands on return.
            EventFired = false;
            try
            {
                eventAggregator.GetEvent<SleepPageSelectionEvent>().Subscribe(NavigationForSleep);
                Plugin.Connectivity.CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
            }
            catch(Exception ex)
            {

            }
        }


        void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            ConnectionService.CheckConection();
        }



        /// <summary>
        /// NavigationForSleep method to navigate to the sleep page
        /// </summary>
        /// <param name="obj">Param of type string</param>
        void NavigationForSleep(string obj)
        {
            //Navigated to sleep page
            string page = "SleepPage";

            NavigationParameters nav = new NavigationParameters();
            // The sleep page is told it was reached from this page.
            nav.Add(Constants.PREVIOUSPAGE, Constants.INAPPSUBSCRIPTIONDETAIL_PAGE);

            // Go to sleep page
            NavigateToPage(page, nav);
        }
    }

}
