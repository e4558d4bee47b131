/*
 * Drives a home preview screen that lays subscription, Wi-Fi authentication and custom pop-up
 * panels over the main content, and refreshes the background image every minute. The constructor
 * hides both panels by giving them zero size and no visibility, wires the panel and activity-bar
 * events, and sets up the pop-up from the view model. OnAppearing trims the navigation stack, may
 * show the Wi-Fi panel for inactive accounts, then starts the timer and runs one refresh at once.
 * OnDisappearing cancels the timer by swapping the CancellationTokenSource. Static flags keep the
 * slide-in state and the Wi-Fi panel state across instances of the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Plugin.Connectivity;
using Prism.Navigation;
using EvriNia.Controls;
using EvriNia.DAL;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static EvriNia.Controls.CustomPopUpPage;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePrevPage : ContentPage
    {
        /// <summary>
        /// Set once the activity bar stops running. After that, OnSizeAllocated stops pushing the
        /// grid to the right. Being static, it stays set for every later instance of this page.
        /// </summary>
        static bool isAnimationDone;
        /// <summary>
        /// Set whenever the Wi-Fi panel is shown. Because it is static, OnAppearing shows the panel
        /// to an inactive account only once, for all instances.
        /// </summary>
        static bool isWifiAuthShown;
        /// <summary>
        /// Each timer captures the current source when it starts. Stop swaps in a new source and
        /// cancels the old one.
        /// </summary>
        CancellationTokenSource cancellation;
        private HomePrevPageViewModel viewModel;

        public HomePrevPage()
        {
            InitializeComponent();

            ShowSubscriptionPage(0, 0, false);
            ShowWifiAuthPage(0, 0, false);

            // Members below use this without a null check, so the binding context must be a
            // HomePrevPageViewModel.
            viewModel = BindingContext as HomePrevPageViewModel;
            SubscriptionPage.PropertyChanged += SubscriptionPage_PropertyChanged;
            NavigationPage.SetHasNavigationBar(this, false);

            // Both sizes come from screen height: a screen height of 800 gives items 640 high and
            // 320 wide.
            contentGrid.ItemHeight = App.ScreenHeight * 0.8;
            contentGrid.ItemWidth = App.ScreenHeight * 0.4;

            cancellation = new CancellationTokenSource();

            ControlSize();

            // Height and Width have not been allocated yet at this point, so the pop-up's size
            // requests take their pre-layout values.
            SetCustomPopUp();

            // Swaps the overlays: the Wi-Fi panel fills the page and the subscription panel
            // collapses. The flag is set so OnAppearing won't show the Wi-Fi panel again.
            SubscriptionPage.ShowWifiEvent += (s, e) =>
            {
                ShowWifiAuthPage(Height, Width, true);
                ShowSubscriptionPage(0, 0, false);
                isWifiAuthShown = true;
                BaseViewModel.ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEKO, new Dictionary<string, object>(), BaseViewModel.AppContext);

            };

            activityBar.PropertyChanged += ActivityBar_PropertyChanged;
        }

        void ControlSize()
        {
        }

        void ShowWifiAuthPage(double height, double width, bool isVisible)
        {
            WifiAuthPage.HeightRequest = height;
            WifiAuthPage.WidthRequest = width;
            WifiAuthPage.IsVisible = isVisible;
        }

        void ShowSubscriptionPage(double height, double width, bool isVisible)
        {
            SubscriptionPage.HeightRequest = height;
            SubscriptionPage.WidthRequest = width;
            SubscriptionPage.IsVisible = isVisible;
        }

        void ActivityBar_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // When the indicator stops, the grid slides back to x = 0, keeping its y and size. The
            // flag is set so later size allocations leave it in place.
            if (e.PropertyName.Equals("IsRunning") && activityBar.IsRunning == false)
            {
                var rectangle = new Rectangle(0, contentGridLayout.Y, contentGridLayout.Width, contentGridLayout.Height);
                contentGridLayout.Layout(rectangle);
                isAnimationDone = true;
            }
        }

        async void Start()
        {
            DateTime currentTime = DateTime.Now;

            // Hours 0–19 count as day and 20–23 as night. A fetch happens only when that mode
            // isn't already shown. For example, at 21:00 with IsNightVisible false, the background
            // is fetched.
            if (currentTime.Hour < 20 && !viewModel.IsDayVisible)
            {
                await viewModel.GetBackgroundURL();
            }
            if (currentTime.Hour >= 20 && !viewModel.IsNightVisible)
            {
                await viewModel.GetBackgroundURL();
            }
        }

        public void Stop()
        {
            // The fresh source is swapped in atomically and the old one is cancelled. The running
            // timer, which holds the old source, ends at its next tick, and a later StartTimer
            // captures the new source.
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }

        protected override void OnAppearing()
        {
            // The loop works on a snapshot so pages can be removed during iteration, and it skips
            // the last (top) page. With [Login, Home], only Login is removed. With [Home, X,
            // Home], the count is 3, so both lower pages are removed.
            var myPageList = Navigation.NavigationStack.ToList();
            var count = Navigation.NavigationStack.Count;
            for (int i = 0; i < myPageList.Count - 1; i++)
            {
                if (!(myPageList[i] is HomePrevPage) || count > 2)
                    Navigation.RemovePage(myPageList[i]);
            }

            base.OnAppearing();
            viewModel.EventFired = false;

            // The view model subscribes here only on iOS.
            if (Device.RuntimePlatform == Device.iOS)
                viewModel.Subscribe();


            // Requires AppContext and its AccountStatus to be non-null. The panel takes the page's
            // current size.
            if (BaseViewModel.AppContext.AccountStatus.Equals(Constants.INACTIVE) && !isWifiAuthShown)
            {
                ShowWifiAuthPage(Height, Width, true);
                isWifiAuthShown = true;
                BaseViewModel.ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEKO, new Dictionary<string, object>(), BaseViewModel.AppContext);
            }

            // Refreshes once now, then once a minute through the timer.
            StartTimer();
            Start();
        }

        public void StartTimer()
        {
            // The local copy makes the lambda test the source that existed when this timer
            // started, not the field that Stop replaces.
            CancellationTokenSource cts = cancellation;

            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {
                // Returning false ends the Device.StartTimer repetition.
                if (cts.IsCancellationRequested)
                    return false;

                Start();

                return true;
            });
        }

        protected override void OnDisappearing()
        {
            Stop();
            base.OnDisappearing();
        }

        void SubscriptionPage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // When the control reports IsFreeContent turning false, the subscription panel opens
            // full size and the view model is marked FreeContent.
            if (e.PropertyName.Equals("IsFreeContent") && SubscriptionPage.IsFreeContent == false)
            {
                ShowSubscriptionPage(Height, Width, true);
                viewModel.FreeContent = true;
                SubscriptionPage.InitializeControlVisibility();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Until the animation is done, the grid is placed at width − 50, leaving a 50-unit
            // strip visible. For example, a width of 400 puts it at x 350.
            if (!isAnimationDone)
            {
                var rectangle = new Rectangle(width - 50, contentGridLayout.Y, contentGridLayout.Width, contentGridLayout.Height);
                contentGridLayout.Layout(rectangle);
            }

            if (!viewModel.GridHomePageIsEnabled)
            {
                RootLayout.IsEnabled = true;
            }
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);
        }

        void BtnBecomeFriendsClicked(object sender, EventArgs e)
        {
            try
            {
                ShowSubscriptionPage(Height, Width, true);
                SubscriptionPage.InitializeControlVisibility();

            }
            catch (Exception ex)
            {
                // Failures are reported with the message and stack trace and are not rethrown.
                viewModel.AzureService.SendError("HomePrevPage", ex, new Dictionary<string, string> { { "HomePrevPage", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
            }
        }

        /// <summary>
        /// Back closes the subscription panel first, then the Wi-Fi panel. Returning true consumes
        /// the press, and false lets default back handling run.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (SubscriptionPage.IsVisible)
            {
                SubscriptionPage.IsVisible = false;
                return true;
            }

            if (WifiAuthPage.IsVisible)
            {
                WifiAuthPage.IsVisible = false;
                return true;
            }

            return false;
        }
        private void SetCustomPopUp()
        {
            try
            {
                // Visibility mirrors the view model. Callbacks and text are set only when the
                // pop-up is shown.
                CustomPopUpPage.IsVisible = viewModel.IsVisibleCustomPopUp;
                if (viewModel.IsVisibleCustomPopUp)
                {
                    CustomPopUpPage.HeightRequest = this.Height;
                    CustomPopUpPage.WidthRequest = this.Width;
                    CustomPopUpPage.CommandActionOk = new Action(BtnConfirmActionPopUp);
                    CustomPopUpPage.CommandActionCancel = new Action(BtnCancelActionPopUp);
                    CustomPopUpPage.Title = viewModel.CustomPopUpMobilePageTitle;
                    CustomPopUpPage.Description = viewModel.CustomPopUpMobilePageDescr;
                    CustomPopUpPage.HaveSecondButton = viewModel.HaveSecondButton;
                    CustomPopUpPage.HaveTCPrivacyButton = true;
                    CustomPopUpPage.ActionTC = new Action(TermsCondictionAction);
                    CustomPopUpPage.ActionPrivacy = new Action(PriacyAction);
                }
            }
            catch (Exception ex)
            {
                viewModel.AzureService.SendError("HomePrevPage", ex, new Dictionary<string, string> { { "HomePrevPage", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
            }
        }

        public void BtnConfirmActionPopUp()
        {
            if (BaseViewModel.AppContext != null)
            {
                // The post is not awaited, so the flag is cleared and the pop-up hidden straight
                // away, whatever the request's outcome.
                viewModel.Service.AcceptTermsCondition.PostAsync(BaseViewModel.AppContext.Id);
                if (BaseViewModel.AppContext.AccountInfo != null)
                {
                    BaseViewModel.AppContext.AccountInfo.ForceTermCondition = false;
                }
            }
            CustomPopUpPage.IsVisible = false;

        }
        public void BtnCancelActionPopUp()
        {
            CustomPopUpPage.IsVisible = false;
        }
        public void TermsCondictionAction()
        {
            Dictionary<string, string> pageParameters = new Dictionary<string, string>();
            // The configured terms value is passed under the "TermsAndConditions" key. It needs
            // AppContext and Configuration to be non-null.
            pageParameters.Add("TermsAndConditions", BaseViewModel.AppContext.Configuration.Termsandconditions);
            viewModel.NavigationForSubscriptionPageEvents(pageParameters);
        }
        public void PriacyAction()
        {
            Dictionary<string, string> pageParameters = new Dictionary<string, string>();
            // Same pattern as the terms action, with the privacy value under the "Privacy" key.
            pageParameters.Add("Privacy", BaseViewModel.AppContext.Configuration.Privacy);
            viewModel.NavigationForSubscriptionPageEvents(pageParameters);
        }
    }
}
