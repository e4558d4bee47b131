using Prism.Mvvm;
using System;
using System.Threading;
using System.ComponentModel;
using Xamarin.Forms;

namespace EvriNia.Views
{
    public partial class CategoryDetailPage : ContentPage
    {
        private CancellationTokenSource cancellation;
        private static bool isWifiAuthShown;

        /// <summary>
        /// Constructor
        /// </summary>
        public CategoryDetailPage()
        {
            // InitializeComponent must run first; the named overlays and contentGrid are null
            // until it does.
            InitializeComponent();

            // The subscription overlay starts collapsed and hidden so it does not cover the grid
            // until content turns out to be paid.
            SubscriptionPage.HeightRequest = 0;
            SubscriptionPage.WidthRequest = 0;
            SubscriptionPage.IsVisible = false;

            ShowWifiAuthPage(0, 0, false);
            this.SubscriptionPage.PropertyChanged += SubscriptionPage_PropertyChanged;
            // Switching to Wi-Fi sign-in fills the page with that overlay and collapses the
            // subscription one, so only one overlay shows at a time.
            SubscriptionPage.ShowWifiEvent += (s, e) =>
            {
                ShowWifiAuthPage(this.Height, this.Width, true);
                ShowSubscriptionPage(0, 0, false);
                isWifiAuthShown = true;
            };
            NavigationPage.SetHasNavigationBar(this, false);
            // Each grid item is 80% of the screen height less 20; on a 1000-unit screen that is
            // 780.
            contentGrid.ItemHeight = (App.ScreenHeight * 0.8) - 20;
            cancellation = new CancellationTokenSource();
            // The timer captures this token source, not the field, because Stop swaps the field;
            // cancelling the captured source ends this timer.
            var cts = cancellation;
            this.Start();
            // Returning false stops Device.StartTimer; until Stop cancels, the background check
            // reruns every minute.
            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {
                if (cts.IsCancellationRequested)
                    return false;
                this.Start();
                return true;
            });
        }

        void SubscriptionPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to paid content opens the overlay. FreeContent is then set back to
            // true, so the next paid item raises the change again.
            if (e.PropertyName.Equals("IsFreeContent") && !this.SubscriptionPage.IsFreeContent)
            {
                SubscriptionPage.HeightRequest = App.ScreenHeight;
                SubscriptionPage.WidthRequest = App.ScreenWidth;
                SubscriptionPage.IsVisible = true;

                (this.BindingContext as ViewModels.CategoryDetailPageViewModel).FreeContent = true;
                this.SubscriptionPage.InitializeControlVisibility();
            }
        }

        private void Start()
        {
            DateTime dt = DateTime.Now;
            // Hours 0 to 19 count as day and 20 to 23 as night; the background is fetched only
            // when the wrong one is showing.
            if (dt.Hour < 20 && !(this.BindingContext as ViewModels.CategoryDetailPageViewModel).IsDayVisible)
            {
                (this.BindingContext as ViewModels.CategoryDetailPageViewModel).GetBackgroundURL();
            }
            if (dt.Hour >= 20 && !(this.BindingContext as ViewModels.CategoryDetailPageViewModel).IsNightVisible)
            {
                (this.BindingContext as ViewModels.CategoryDetailPageViewModel).GetBackgroundURL();
            }
        }

        public void Stop()
        {
            // The old source is swapped for a new one and cancelled, so the running timer stops
            // and a later Stop has a live source to cancel.
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Device.RuntimePlatform == Device.iOS)
               (BindingContext as ViewModels.CategoryDetailPageViewModel).Subscribe();

            (BindingContext as ViewModels.CategoryDetailPageViewModel).EventFired = false;
        }

        protected override void OnDisappearing()
        {
            this.Stop();
            base.OnDisappearing();
        }

        private void ShowWifiAuthPage(double height, double width, bool isVisible)
        {
            WifiAuthPage.HeightRequest = height;
            WifiAuthPage.WidthRequest = width;
            WifiAuthPage.IsVisible = isVisible;
        }

        private void ShowSubscriptionPage(double height, double width, bool isVisible)
        {
            SubscriptionPage.HeightRequest = height;
            SubscriptionPage.WidthRequest = width;
            SubscriptionPage.IsVisible = isVisible;
        }

        protected override bool OnBackButtonPressed()
        {
            (base.BindingContext as ViewModels.CategoryDetailPageViewModel).NavigateBackCommand.Execute();
            // Returning true keeps the platform from popping the page; the view model's back
            // command does the navigation.
            return true;
        }
    }
}
