/*
 * Backs a subscription-purchase page whose product list and actions depend on the runtime
 * platform. On iOS it takes a store purchase service from DependencyService, listens to its login
 * and product events, and requests product details for the offer ids in
 * AppContext.PurchaseItemsiOS. The products returned get a command that opens a detail page, first
 * asking for a store login if none has happened yet. The re-login command checks the subscription
 * with the back end. On every other platform the list is built from
 * AppContext.PurchaseItemsAndroid, and a tap injects popup pages instead of navigating. The
 * EventFired flag is shared by these paths to block overlapping taps.
 */
using Plugin.Connectivity;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvriNia.Controls;
using EvriNia.ControlsMVVM;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    public class InAppSubscriptionPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Used only to persist AppContext once the back end reports an active subscription.
        /// </summary>
        public SaveAndLoadService localDataService;

        public IVisualStudioAppCenterService AzureService { get; set; }
        public ITelecomVASAPI Service { get; set; }

        /// <summary>
        /// Re-entry guard that commands set while they run and clear in their finally blocks.
        /// NavigateToHomePage sets it and never clears it, so a second back tap is ignored until
        /// another command resets the flag.
        /// </summary>
        private bool eventFired;
        public bool EventFired { get { return eventFired; } set { eventFired = value; } }
        /// <summary>
        /// Store offer ids sent to RequestProduct on iOS. NavigateToDetailPageiOS later matches
        /// each returned product Id against the same IdOfferta values.
        /// </summary>
        public List<String> PurchaseIdList { get; set; }

        public ObservableCollection<InAppPurchaseProduct> productsList;
        public ObservableCollection<InAppPurchaseProduct> ProductsList
        {
            get { return productsList; }
            set { SetProperty(ref productsList, value); }
        }

        public DelegateCommand GoBackHomeCommand { get; set; }

        public DelegateCommand ReLoginCommand { get; set; }

        public IInAppPurchaseService InAppPurchaseService;

        private bool isRunning;
        public bool IsRunning { get { return isRunning; } set { isRunning = value; } }


        private bool isActivityVisible;
        public bool IsActivityVisible
        {
            get { return isActivityVisible; }
            set { SetProperty(ref isActivityVisible, value); }
        }

        /// <summary>
        /// Set only by the RequestLoginFinished handler. It decides whether an iOS product tap must
        /// trigger ItunesLogin before it can navigate.
        /// </summary>
        private bool isLogged;

        private string errorSubscriptionText;
        public string ErrorSubscriptionText
        {
            get { return errorSubscriptionText; }
            set { SetProperty(ref errorSubscriptionText, value); }
        }

        private bool isActivityReLoginCommand;
        public bool IsActivityReLoginCommand
        {
            get { return isActivityReLoginCommand; }
            set { SetProperty(ref isActivityReLoginCommand, value); }
        }

        private bool goToSettingPaymentIsVisibile;
        public bool GoToSettingPaymentIsVisibile
        {
            get { return goToSettingPaymentIsVisibile; }
            set { SetProperty(ref goToSettingPaymentIsVisibile, value); }
        }

         private bool isWiFiAuthpageVisible;
        public bool IsWiFiAuthpageVisible
        {
            get { return isWiFiAuthpageVisible; }
            set { SetProperty(ref isWiFiAuthpageVisible, value); }
        }

        private bool isParentalControlVisible;
        public bool IsParentalControlVisible
        {
            get { return isParentalControlVisible; }
            set { SetProperty(ref isParentalControlVisible, value); }
        }

        /// <summary>
        /// All platform setup runs from here through InitViewModel, so on iOS the product request
        /// is already sent when construction finishes.
        /// </summary>
        public InAppSubscriptionPageViewModel(INavigationService navigationService, ITelecomVASAPI telecomVASAPI, IVisualStudioAppCenterService azureService,
            ISleepUtil sleepUtil) : base(navigationService)
        {
            AzureService = azureService;
            Service = telecomVASAPI;
            _navigationService = navigationService;
            localDataService = new SaveAndLoadService();
            InitViewModel();
        }

        private void InitViewModel() 
        {
            EventFired = false;
            IsActivityReLoginCommand = false;
            GoToSettingPaymentIsVisibile = false;
            // This single space is the "no error" value. CheckSubscriptionOperation and
            // OnNavigatedTo reset the message to the same value.
            ErrorSubscriptionText = " ";
            IsWiFiAuthpageVisible = false;
            GoBackHomeCommand = new DelegateCommand(() => NavigateToHomePage());

            // Only the exact string "iOS" uses the store service. Every other platform falls to
            // the default branch, where InAppPurchaseService stays null.
            switch (Device.RuntimePlatform)
            {
                case "iOS":
                    InAppPurchaseService = DependencyService.Get<IInAppPurchaseService>();
                    // The handlers are attached before RequestProduct is called, so a completion
                    // raised during that call still reaches this view model. OnNavigatedFrom
                    // detaches the same three handlers.
                    InAppPurchaseService.RequestLoginFinished += InAppPurchaseService_RequestLoginFinished;
                    InAppPurchaseService.RequestLoginError += InAppPurchaseService_RequestLoginError;
                    InAppPurchaseService.RequestProductFinished += InAppPurchaseService_RequestProductFinished;
                    ReLoginCommand = new DelegateCommand(() => CheckSubscriptionOperation());
                    ProductsList = new ObservableCollection<InAppPurchaseProduct>();
                    PurchaseIdList = AppContext.PurchaseItemsiOS.Select(i => i.IdOfferta).ToList();
                    // The list stays empty until RequestProductFinished replaces it with the
                    // store's products.
                    InAppPurchaseService.RequestProduct(PurchaseIdList);
                    IsRunning = true;
                    IsActivityVisible = false;
                    break;
                default:
                    IsRunning = false;
                    IsActivityVisible = false;
                    ProductsList = new ObservableCollection<InAppPurchaseProduct>();
                    ReLoginCommand = new DelegateCommand(() => AndroidWifiAuth());
                    // Each catalogue entry becomes one product, with ContentNodeId as its Id, so
                    // three entries give three rows. Each row's button routes to
                    // OnProductSelectionChangedAndroid with that row.
                    foreach (var item in AppContext.PurchaseItemsAndroid)
                    {
                        var newItem = new InAppPurchaseProduct()
                        {
                            Id = item.ContentNodeId,
                            Price = item.Price,
                            Description = item.Descrizione,
                            Title = item.Titolo,
                            ImageUrl = item.Cover,
                            SubscriptionButtonItemClickCommand = new DelegateCommand<InAppPurchaseProduct>((i) => OnProductSelectionChangedAndroid(i))
                        };
                        ProductsList.Add(newItem);
                    }
                    break;
            }
        }

        /// <summary>
        /// Goes back at most once while EventFired stays true, which absorbs repeated taps on the
        /// back control.
        /// </summary>
        public void NavigateToHomePage()
        {
            if (_navigationService != null && !EventFired)
            {
                EventFired = true;
                _navigationService.GoBack();
            }
        }

        [Obsolete]
        private void NavigateToDetailPageAndroid(InAppPurchaseProduct item)
        {
            try
            {
                // When no catalogue entry has this ContentNodeId, FirstOrDefault returns null.
                // Reading Cover then throws, the catch below discards the exception, and no
                // navigation happens.
                UmbracoTMPSubscription itunesItem = AppContext.PurchaseItemsAndroid.Where(p => p.ContentNodeId == item.Id).FirstOrDefault();

                var pagePrams = new NavigationParameters();
                pagePrams.Add(Constants.purchaseId, item.Id);
                pagePrams.Add(Constants.purchaseItunesTitle, item.Title);
                pagePrams.Add(Constants.purchaseItunesDescription, item.Description);
                pagePrams.Add(Constants.purchasePrice, item.Price);
                pagePrams.Add(Constants.purchaseImageUrL, itunesItem.Cover);
                pagePrams.Add(Constants.purchaseTitle, itunesItem.Titolo);
                pagePrams.Add(Constants.purchaseDescription, itunesItem.Descrizione);
                pagePrams.Add(Constants.PREVIOUSPAGE, Constants.INAPPSUBSCRIPTION_PAGE);

                NavigateToPage(Constants.INAPPSUBSCRIPTIONDETAIL_PAGE, pagePrams);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Picks one of four popups by device idiom and by whether AppContext.Id is set. With an
        /// Id, a parental control page is injected first and the subscription popup appears only
        /// when that page invokes its callback. Without an Id, the Wi-Fi variant is injected
        /// directly.
        /// </summary>
        public void OnProductSelectionChangedAndroid(InAppPurchaseProduct item)
        {
            try
            {
                EventFired = true;
                if (item != null)
                {
                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        if (!string.IsNullOrEmpty(AppContext.Id))
                        {
                            // The lambda runs later, from inside the parental control page. It
                            // captures item, so the popup shows the product that was tapped.
                            var popUp = new ParentalControlPage(() =>
                            {
                                InjectView(new AndroidPopUpSubscriptionPage(item, _navigationService, AzureService));
                            });
                            InjectView(popUp);
                        }
                        else
                        {
                            InjectView(new AndroidPopUpSubscriptionWifiPage(item, _navigationService, AzureService));
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(AppContext.Id))
                        {
                            var popUp = new ParentalControlMobilePage(() =>
                            {
                                InjectView(new AndroidPopUpSubscriptionMobilePage(item, _navigationService, AzureService));
                            });
                            InjectView(popUp);
                        }
                        else
                        {
                            InjectView(new AndroidPopUpSubscriptionWifiMobilePage(item, _navigationService, AzureService));
                        }
                    }
                }

                EventFired = false;
            }
            catch (Exception ex)
            {
                IsActivityVisible = false;
            }
            finally
            {
                EventFired = false;
            }
        }

        /// <summary>
        /// Runs as async void from the re-login command and after a store login. Any exception from
        /// the request or the response body is swallowed, and the finally block always clears the
        /// spinner and EventFired. The back-end call depends on AppContext.Id. When it is empty, no
        /// id is sent. When it has more than 15 characters, it goes as appleSubscriptionID.
        /// Otherwise, for example with 10 characters, it goes as msisdn.
        /// </summary>
        private async void CheckSubscriptionOperation()
        {
            try
            {
                IsActivityReLoginCommand = true;
                ErrorSubscriptionText = " ";
                if (!EventFired)
                {
                    EventFired = true;
                    // The signed request from the store service is posted unchanged in all three
                    // branches below.
                    var someSignedReq = InAppPurchaseService.RequestLogin();
                    AppleStoreStatus subscriptionStatus;
                    if (string.IsNullOrEmpty(AppContext.Id))
                    {
                        var response2 = await Service.VerifyiOSSubscription.PostWithOperationResponseAsync(someSignedReq);
                        subscriptionStatus = response2.Body.AppleStoreStatus;
                    }
                    else if (AppContext.Id.Length > 15)
                    {
                        var response = await Service.VerifyiOSSubscription.PostWithOperationResponseAsync(someSignedReq, appleSubscriptionID: AppContext.Id);
                        subscriptionStatus = response.Body.AppleStoreStatus;
                    }
                    else
                    {
                        var response = await Service.VerifyiOSSubscription.PostWithOperationResponseAsync(someSignedReq, msisdn: AppContext.Id);
                        subscriptionStatus = response.Body.AppleStoreStatus;
                    }

                    // Only a status equal to Constants.ACTIVE counts. The returned SubscriptionId
                    // replaces AppContext.Id, and the save starts without being awaited, so
                    // navigation to the extended splash page does not wait for it.
                    if (subscriptionStatus != null && subscriptionStatus.SubscriptionStatus.Equals(Constants.ACTIVE))
                    {
                        AppContext.Id = subscriptionStatus.SubscriptionId;
                        AppContext.AccountStatus = subscriptionStatus.SubscriptionStatus;
                        localDataService.SaveJsonAsync(AppContext);
                        var navParamss = new NavigationParameters();
                        navParamss.Add(Constants.PREVIOUSPAGE, Constants.INAPPSUBSCRIPTION_PAGE);

                        NavigateToPage(Constants.EXTENDEDsPLASH_PAGE, navParamss);
                    }
                    else
                    {
                        // Shown both when the status object is null and when it holds any
                        // non-active status.
                        ErrorSubscriptionText = "Non è stato rilevato nessun abbonamento";
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsActivityReLoginCommand = false;
                EventFired = false;
            }
        }

        /// <summary>
        /// On non-iOS platforms the re-login command only reveals the Wi-Fi authentication view
        /// through IsWiFiAuthpageVisible. No back-end call is made here.
        /// </summary>
        private void AndroidWifiAuth()
        {
            try
            {
                IsWiFiAuthpageVisible = true;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsActivityReLoginCommand = false;
                EventFired = false;
            }
        }

        private void InAppPurchaseService_RequestProductFinished(object sender, ProductEventArgs e)
        {
            // Replaces the whole collection rather than adding items, so the view rebinds once to
            // the store's products.
            ProductsList = new ObservableCollection<InAppPurchaseProduct>(e.products);
            foreach (var item in ProductsList)
            {
                // Each product is a new object from the store, so its command must be attached
                // here for its button to work.
                item.SubscriptionButtonItemClickCommand = new DelegateCommand<InAppPurchaseProduct>(i => OnProductSelectionChangediOS(i));

            }
            // These assign the backing fields directly, so no property change is raised for them.
            isRunning = false;
            isActivityVisible = false;
        }

        private void InAppPurchaseService_RequestLoginFinished(object sender, EventArgs e)
        {
            // This handler and any one-shot handler added by OnProductSelectionChangediOS both run
            // on the same event. A login started by a product tap therefore triggers both
            // subscription verification and navigation to the detail page.
            isLogged = true;
            CheckSubscriptionOperation();
        }

        private void InAppPurchaseService_RequestLoginError(object sender, EventArgs e)
        {
            // Also hides the spinner for a failed login started by a product tap, since the
            // one-shot error handler there only detaches itself.
            IsActivityVisible = false;
        }

        /// <summary>
        /// When not logged in, it attaches a pair of one-shot handlers and starts the store login.
        /// On success the pair navigates to the tapped product and then both handlers detach; on
        /// error both simply detach. When already logged in, it navigates directly under the
        /// EventFired guard.
        /// </summary>
        public void OnProductSelectionChangediOS(InAppPurchaseProduct item)
        {
            EventHandler errorDelegate;
            EventHandler navigationDelegate;
            try
            {
                if (!isLogged)
                {
                    // Both variables must be definitely assigned before the lambdas capture them,
                    // because each lambda unsubscribes the other's delegate through the captured
                    // variable.
                    errorDelegate = null;
                    navigationDelegate = null;
                    navigationDelegate = (s, ev) => {
                        NavigateToDetailPageiOS(item);
                        InAppPurchaseService.RequestLoginFinished -= navigationDelegate;
                        InAppPurchaseService.RequestLoginError -= errorDelegate;
                        IsActivityVisible = false;
                    };

                    errorDelegate = (s, ev) => {
                        InAppPurchaseService.RequestLoginFinished -= navigationDelegate;
                        InAppPurchaseService.RequestLoginError -= errorDelegate;
                    };

                    InAppPurchaseService.RequestLoginFinished += navigationDelegate;
                    InAppPurchaseService.RequestLoginError += errorDelegate;
                    InAppPurchaseService.ItunesLogin();
                    // The spinner is shown after the login starts. It is hidden by
                    // navigationDelegate on success or by the class-level RequestLoginError
                    // handler on failure.
                    IsActivityVisible = true;
                }
                else
                {
                    if (!EventFired)
                    {
                        EventFired = true;

                        if (item != null)
                        {
                            NavigateToDetailPageiOS(item);
                        }

                        EventFired = false;
                    }
                }
            }
            catch (Exception ex)
            {
                IsActivityVisible = false;
            }
            finally
            {
                EventFired = false;
            }
        }

        private void NavigateToDetailPageiOS(InAppPurchaseProduct item)
        {
            try
            {
                // Joins the store product to its catalogue entry by IdOfferta. Title, description
                // and price come from the store, while cover, title and description also come from
                // the catalogue, so the detail page receives both sets. A missing match throws on
                // Cover, and the catch discards it without navigating.
                UmbracoPurchaseItem itunesItem = AppContext.PurchaseItemsiOS.Where(p => p.IdOfferta == item.Id).FirstOrDefault();

                var pagePrams = new NavigationParameters();
                pagePrams.Add(Constants.purchaseId, item.Id);
                pagePrams.Add(Constants.purchaseItunesTitle, item.Title);
                pagePrams.Add(Constants.purchaseItunesDescription, item.Description);
                pagePrams.Add(Constants.purchasePrice, item.Price);
                pagePrams.Add(Constants.purchaseImageUrL, itunesItem.Cover);
                pagePrams.Add(Constants.purchaseTitle, itunesItem.Titolo);
                pagePrams.Add(Constants.purchaseDescription, itunesItem.Descrizione);
                // PREVIOUSPAGE tells the target page that it was opened from this subscription
                // page.
                pagePrams.Add(Constants.PREVIOUSPAGE, Constants.INAPPSUBSCRIPTION_PAGE);

                NavigateToPage(Constants.INAPPSUBSCRIPTIONDETAIL_PAGE, pagePrams);

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs on any navigation away from this page, including forward to the detail page. The
        /// platform check matches InitViewModel, because only on iOS were these handlers attached
        /// and the service obtained.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            if (Xamarin.Forms.Device.RuntimePlatform == "iOS")
            {
                InAppPurchaseService.RequestLoginFinished -= InAppPurchaseService_RequestLoginFinished;
                InAppPurchaseService.RequestLoginError -= InAppPurchaseService_RequestLoginError;
                InAppPurchaseService.RequestProductFinished -= InAppPurchaseService_RequestProductFinished;
            }
        }

        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            // Clears any earlier "no subscription" message each time the page is shown.
            ErrorSubscriptionText = " ";
        }



    }
}
