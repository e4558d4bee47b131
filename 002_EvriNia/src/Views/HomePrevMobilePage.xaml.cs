/*
 * Code-behind for the phone home page: it manages three overlay views (Wi-Fi authorization,
 * subscription, and a terms popup), shows each full screen or collapses it to zero size, and wires
 * their events to the view model. When the page appears, it removes older pages from the
 * navigation stack and starts a one-minute timer that checks the hour and asks the view model to
 * reload the background. When the page disappears, the timer is cancelled by swapping out the
 * shared CancellationTokenSource. The back button closes a visible overlay before it allows normal
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvriNia.ViewModels;
using EvriNia.Utilities;
using EvriNia.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Navigation;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using System.Threading;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using EvriNia.DAL;
using static EvriNia.ViewModels.Constants;
using System.ComponentModel;
using Xamarin.Auth;
using System.Net.Http;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePrevMobilePage : ContentPage
    {

        /// <summary>
        /// Shared by StartTimer and Stop: each timer captures the instance current when it starts,
        /// and Stop replaces it and cancels the old one, which ends only the timers started before
        /// that Stop.
        /// </summary>
        CancellationTokenSource cancellation;
        HomePrevPageViewModel _viewModel;

        public HomePrevMobilePage()
        {
            InitializeComponent();

            // The cast yields null if the BindingContext is not a HomePrevPageViewModel, and
            // members such as SetCustomPopUp and Start use it without a null check.
            _viewModel = BindingContext as HomePrevPageViewModel;
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            contentGrid.ItemWidth = App.ScreenWidth;

            // The subscription overlay starts collapsed and takes no layout space until its
            // IsFreeContent property turns false.
            SubscriptionMobilePage.HeightRequest = 0;
            SubscriptionMobilePage.WidthRequest = 0;
            SubscriptionMobilePage.IsVisible = false;


            // The Wi-Fi overlay is hidden by default and shown full screen only when the account
            // is inactive and has no Id.
            ShowWifiAuthMobilePage(0, 0, false);

            if (BaseViewModel.AppContext.AccountStatus.Equals(Constants.INACTIVE) && String.IsNullOrEmpty(BaseViewModel.AppContext.Id))
            {
                ShowWifiAuthMobilePage(App.ScreenHeight, App.ScreenWidth, true);
                BaseViewModel.ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEKO, new Dictionary<string, object>(), BaseViewModel.AppContext);
            }

                // The handler ignores every property except IsFreeContent.
                SubscriptionMobilePage.PropertyChanged += SubscriptionMobilePage_PropertyChanged;

                // The subscription control can hand over to the Wi-Fi overlay: Wi-Fi goes full
                // screen, subscription collapses, and the same tracking state as the
                // inactive-account check is logged.
                SubscriptionMobilePage.ShowWifiEvent += (s, e) =>
                {
                    ShowWifiAuthMobilePage(App.ScreenHeight, App.ScreenWidth, true);
                    ShowSubscriptionMobilePage(0, 0, false);
                    BaseViewModel.ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEKO, new Dictionary<string, object>(), BaseViewModel.AppContext);
                };

            SizeController();

            // Created before OnAppearing calls StartTimer, so that the timer has a source to
            // capture.
            cancellation = new CancellationTokenSource();

             //Controllo per il PopUp di termini e condizioni
            SetCustomPopUp(); //If visible true

            txtProfileName.PropertyChanged += TxtProfileName_PropertyChanged;
            
        }
        
        
        void TxtProfileName_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == Label.TextProperty.PropertyName)
            {
                // A name of 1–6 characters, e.g. "abcde", spans rows 0–1 in column 1 beside
                // ciaoImage. An empty name or a 7-character one moves to row 1 across both
                // columns, with a negative top margin that pulls it up under the image.
                if (!string.IsNullOrEmpty(txtProfileName.Text) && txtProfileName.Text.Length <= 6)
                {
                    Grid.SetRow(txtProfileName, 0);
                    Grid.SetRowSpan(txtProfileName, 2);
                    Grid.SetRowSpan(ciaoImage, 2);
                    Grid.SetColumn(txtProfileName, 1);
                    Grid.SetColumnSpan(txtProfileName, 1);

                    txtProfileName.Margin = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    Grid.SetRow(txtProfileName, 1);
                    Grid.SetRowSpan(txtProfileName, 1);
                    Grid.SetRowSpan(ciaoImage, 1);
                    Grid.SetColumn(txtProfileName, 0);
                    Grid.SetColumnSpan(txtProfileName, 2);

                    txtProfileName.Margin = new Thickness(20, -18, 0, 0);
                }
            }
        }

        /// <summary>
        /// Setting the size as well as IsVisible lets 0,0 collapse the overlay's space and screen
        /// size make it cover the page.
        /// </summary>
        private void ShowWifiAuthMobilePage(int height, int width, bool isVisible)
        {
            WifiAuthMobilePage.HeightRequest = height;
            WifiAuthMobilePage.WidthRequest = width;
            WifiAuthMobilePage.IsVisible = isVisible;
        }
        private void ShowSubscriptionMobilePage(int height, int width, bool isVisible)
        {
            SubscriptionMobilePage.HeightRequest = height;
            SubscriptionMobilePage.WidthRequest = width;
            SubscriptionMobilePage.IsVisible = isVisible;
        }

        /// <summary>
        /// At 19:59 with IsDayVisible false, the background is reloaded; at 20:00 with
        /// IsNightVisible true, nothing happens. Because this is async void, the timer and
        /// OnAppearing start it without awaiting it.
        /// </summary>
        async void Start()
        {
            var currentTime = DateTime.Now;
            if (currentTime.Hour < 20 && !_viewModel.IsDayVisible)
            {
                await _viewModel.GetBackgroundURL();
            }
            if (currentTime.Hour >= 20 && !_viewModel.IsNightVisible)
            {
                await _viewModel.GetBackgroundURL();
            }
        }

        public void Stop()
        {
            // Exchange installs a fresh source and returns the old one atomically, and cancelling
            // the old one makes any running timer return false on its next tick.
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }

        void SubscriptionMobilePage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsFreeContent"))
            {
                // When content stops being free, the subscription overlay covers the screen, the
                // view model's FreeContent is set, and the control resets its own visibility
                // state.
                if (!SubscriptionMobilePage.IsFreeContent)
                {
                    ShowSubscriptionMobilePage(App.ScreenHeight, App.ScreenWidth, true);

                    _viewModel.FreeContent = true;

                    SubscriptionMobilePage.InitializeControlVisibility();
                }
            }
        }


        private void SizeController()
        {
            //Others
            btnBecomeFriends.FontSize = FontSizeProvider.MediumFont;
            btnBecomeFriendsShadow.FontSize = FontSizeProvider.MediumFont;
            // The shadow label copies the button text only here, so later changes to
            // btnBecomeFriends.Text are not mirrored.
            btnBecomeFriendsShadow.Text = btnBecomeFriends.Text;
            //header
            btnParentPage.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            btnParentPage.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            btnSerachPage.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            btnSerachPage.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            btnProfile.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            btnProfile.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            txtProfileName.FontSize = FontSizeProvider.LargeFont;

            // Both branches add 100 units of space: row spacing on Android, bottom padding
            // elsewhere.
            if (Device.RuntimePlatform == Device.Android) //Dirty Android fix
                contentGrid.RowSpacing = 100;
            else
                contentGrid.Padding = new Thickness(0, 0, 0, 100);
        }


        protected override void OnAppearing()
        {
            // A snapshot is taken because RemovePage changes the live stack during the loop, and
            // size is the count before any removal.
            var navStack = Navigation.NavigationStack.ToList();
            int size = Navigation.NavigationStack.Count;

            // The top entry (this page) is skipped. For [Login, Home, this], size 3 removes both
            // lower pages; for [Home, this], size 2 keeps Home.
            for (int i = 0; i < navStack.Count - 1; i++)
            {
                if (!IsHomePage(navStack[i]) || size > 2)
                    Navigation.RemovePage(navStack[i]);
            }

            base.OnAppearing();
            // EventFired is cleared on each appearance, and only iOS calls Subscribe.
            _viewModel.EventFired = false;
            if (Device.RuntimePlatform == Device.iOS)
                _viewModel.Subscribe();

            // Start runs at once, because the first timer tick comes one minute later.
            StartTimer();
            Start();
        }


        public void StartTimer()
        {
            // This captures the current source, so the callback checks the source that existed at
            // start and not one installed later by Stop.
            var cts = cancellation; // safe copy
            // Device.StartTimer repeats while the callback returns true.
            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {

                // IsCancellationRequested is thread safe
                if (cts.IsCancellationRequested)
                    return false;

                Start();
                return true;

            });
        }


        private bool IsHomePage(Xamarin.Forms.Page page)
        {
            // Tablets and phones use different home page types, so only the type for the current
            // idiom counts.
            if (Device.Idiom == TargetIdiom.Tablet)
                return page is HomePrevPage;
            else
                return page is HomePrevMobilePage;
        }

        private void SubscribeClicked(object sender, EventArgs e)
        {
            _viewModel.NavigateInAppSubscriptionPage();
        }

        protected override void OnDisappearing()
        {
            Stop();
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
           
            // The subscription overlay is checked first, then Wi-Fi. Returning true consumes the
            // press; only IsVisible is cleared, and the size requests are left as they were.
            if (SubscriptionMobilePage.IsVisible)
            {
                SubscriptionMobilePage.IsVisible = false;
                return true;
            }

            if (WifiAuthMobilePage.IsVisible)
            {
                WifiAuthMobilePage.IsVisible = false;
                return true;
            }
            return false;
        }

        /*
         * Visualizza popUp di aggiornamento Terms & Condictions
         */
        void SetCustomPopUp() {

            // The popup state is read once, at construction, from the view model.
            CustomPopUpMobilePage.IsVisible = _viewModel.IsVisibleCustomPopUp;
            if (_viewModel.IsVisibleCustomPopUp) {
                CustomPopUpMobilePage.CommandActionOk = new Action(BtnConfirmActionPopUp);
                CustomPopUpMobilePage.CommandActionCancel = new Action(BtnCancelActionPopUp);
                CustomPopUpMobilePage.Title = _viewModel.CustomPopUpMobilePageTitle;
                CustomPopUpMobilePage.Description = _viewModel.CustomPopUpMobilePageDescr;
                CustomPopUpMobilePage.HaveSecondButton = _viewModel.HaveSecondButton;
                
                //carica i link di TC e Privacy
                CustomPopUpMobilePage.HaveTCPrivacyButton = true; //se false non visualizza i link
                CustomPopUpMobilePage.ActionTC = new Action(TermsCondictionAction);
                CustomPopUpMobilePage.ActionPrivacy = new Action(PriacyAction);
            } else {
                // When it is not needed, the popup is also collapsed to zero size.
                ShowCustomPopUpMobilePage(0, 0, false);
            }
        }

        private void ShowCustomPopUpMobilePage(int height, int width, bool isVisible) {
            CustomPopUpMobilePage.HeightRequest = height;
            CustomPopUpMobilePage.WidthRequest = width;
            CustomPopUpMobilePage.IsVisible = isVisible;
        }

        public void BtnConfirmActionPopUp() {

            if (BaseViewModel.AppContext != null) {
                // The post is not awaited, so the local ForceTermCondition flag is cleared and the
                // popup closes without waiting for the response.
                _viewModel.Service.AcceptTermsCondition.PostAsync(BaseViewModel.AppContext.Id);
                if (BaseViewModel.AppContext.AccountInfo != null) {
                    BaseViewModel.AppContext.AccountInfo.ForceTermCondition = false;
                }

            }
            CustomPopUpMobilePage.IsVisible = false;
        }

        public void BtnCancelActionPopUp() {
            // Cancel only hides the popup; it makes no server call and leaves ForceTermCondition
            // unchanged.
            CustomPopUpMobilePage.IsVisible = false;
        }



        /*
         *  Terms & Condictions Link
         */
        public void TermsCondictionAction() {
            // The view model receives a single-entry dictionary whose key names the link and whose
            // value comes from the app configuration.
            var dict = new Dictionary<string, string>();
            dict.Add("TermsAndConditions", EvriNia.ViewModels.BaseViewModel.AppContext.Configuration.Termsandconditions);

            _viewModel.NavigationForSubscriptionPageEvents(dict);

        }
        /*
         *  Privacy Link
         */
        public void PriacyAction() {
            // Same shape as TermsCondictionAction, keyed "Privacy".
            var dict = new Dictionary<string, string>();
            dict.Add("Privacy", EvriNia.ViewModels.BaseViewModel.AppContext.Configuration.Privacy);

            _viewModel.NavigationForSubscriptionPageEvents(dict);
        }
    }


}
