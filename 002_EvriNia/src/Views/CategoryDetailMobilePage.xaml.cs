/*
 * Shows a category detail screen whose background image the view model reloads based on the hour.
 * The screen also hosts two overlay pages, one for subscription and one for Wi-Fi authentication.
 * The constructor sizes the controls and hides both overlays. The subscription overlay expands to
 * full screen when its content turns out not to be free, and hands over to the Wi-Fi overlay when
 * it raises its Wi-Fi event. A one-minute timer calls Start until Stop, run when the page
 * disappears, cancels the source the timer captured. The hardware back button is routed to the
 * view model's back command.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.ViewModels;
using EvriNia.Utilities;
using System.Threading;
using Xamarin.Auth;
using Xamarin.Forms.PlatformConfiguration;
using FFImageLoading.Forms;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoryDetailMobilePage : ContentPage
    {
        /// <summary>
        /// Stop replaces this source rather than only cancelling it, while the timer keeps its own
        /// reference to the source that was current when it started.
        /// </summary>
        CancellationTokenSource cancellation;
        CategoryDetailPageViewModel _viewModel;

        public CategoryDetailMobilePage()
        {
            InitializeComponent();

            // Relies on the XAML setting the binding context during InitializeComponent; Start
            // dereferences this field, so it must be non-null before the first Start call.
            _viewModel = BindingContext as CategoryDetailPageViewModel;

            // The overlay is collapsed by zero size as well as visibility, so it takes no layout
            // space.
            SubscriptionMobilePage.HeightRequest = 0;
            SubscriptionMobilePage.WidthRequest = 0;
            SubscriptionMobilePage.IsVisible = false;

            SubscriptionMobilePage.PropertyChanged += SubscriptionMobilePage_PropertyChanged;

            SizeController();
            
            // The Wi-Fi overlay is shown at full screen size before the subscription overlay is
            // collapsed.
            SubscriptionMobilePage.ShowWifiEvent += (s, e) => {

                ShowWifiAuthMobilePage(Convert.ToInt32(App.ScreenHeight),
                    Convert.ToInt32(App.ScreenWidth),
                    true);
                ShowSubscriptionMobilePage(0, 0, false);
                ;
            };

            // Hide wifi authentication page
            ShowWifiAuthMobilePage(0, 0, false);

            NavigationPage.SetHasNavigationBar(this, false);

            contentGrid.ItemWidth = App.ScreenWidth;



            cancellation = new CancellationTokenSource();
            // The callback checks this local copy, so once Stop swaps the field and cancels the
            // old source, the next tick returns false and ends the timer.
            var cts = cancellation;

            // load background image every 1 minute
            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {
                if (cts.IsCancellationRequested) return false;

                Start();
                return true;
            });

            // Runs once immediately, because the first timer tick comes only after a minute.
            Start();
        }

        void SizeController()
        {


            BtnBack.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnBack.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnBack.Margin = ImageSizeProvider.SetMarginCloseButton();

            BtnSearch.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnSearch.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            BtnParent.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnParent.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            RightBtn.Margin = ImageSizeProvider.SetMarginCloseButton();

            TxtCategoryName.FontSize = FontSizeProvider.LargeFont;




            // On iOS only, the title gets extra top padding and the grid gets 100 units at the
            // bottom.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                //Title
                StackTxtPageTitle.Padding = new Thickness(0, 5, 0, 0);

                //Content Grid
                contentGrid.Padding = new Thickness(0, 0, 0, 100);
            }

        }

        void SubscriptionMobilePage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only when IsFreeContent changes to false; a change to true leaves the overlay
            // as it is.
            if ((e.PropertyName.Equals("IsFreeContent")) && (!SubscriptionMobilePage.IsFreeContent))
            {
                SubscriptionMobilePage.HeightRequest = App.ScreenHeight;
                SubscriptionMobilePage.WidthRequest = App.ScreenWidth;
                SubscriptionMobilePage.IsVisible = true;

                ((CategoryDetailPageViewModel)BindingContext).FreeContent = true;

                SubscriptionMobilePage.InitializeControlVisibility();
            }
        }

        void ShowWifiAuthMobilePage(int height, int width, bool isVisible)
        {
            WifiAuthMobilePage.HeightRequest = height;
            WifiAuthMobilePage.WidthRequest = width;
            WifiAuthMobilePage.IsVisible = isVisible;
        }

        void ShowSubscriptionMobilePage(int height, int width, bool isVisible)
        {
            SubscriptionMobilePage.HeightRequest = height;
            SubscriptionMobilePage.WidthRequest = width;
            SubscriptionMobilePage.IsVisible = isVisible;
        }

        /// <summary>
        /// Hours 0 to 19 count as day and 20 to 23 as night. For example, at 21:00 with
        /// IsNightVisible false the background is requested again, while at 21:00 with it true
        /// nothing happens.
        /// </summary>
        void Start()
        {
            var hour = DateTime.Now;
            //morning
            if (hour.Hour < 20 && !_viewModel.IsDayVisible)
            {
                _viewModel.GetBackgroundURL();
            }

            //evening
            if (hour.Hour >= 20 && !_viewModel.IsNightVisible)
            {
                _viewModel.GetBackgroundURL();
            }
        }

        public void Stop()
        {
            // Atomically installs a fresh source and cancels the previous one, so each call
            // cancels whichever source was current.
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }

        protected override void OnDisappearing()
        {
            Stop();
            base.OnDisappearing();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Subscribe runs on every appearance, but only on iOS.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
                ((CategoryDetailPageViewModel)BindingContext).Subscribe();
        }


        protected override bool OnBackButtonPressed()
        {
            ((CategoryDetailPageViewModel)BindingContext).NavigateBackCommand.Execute();
            // Returning true marks the back press as handled, so navigation is left to the view
            // model command instead of the default pop.
            return true;
        }

    }
}
