/*
 * Code-behind for the mobile content detail page. The constructor sets the gradient colours,
 * builds the XAML, and takes the view model from the binding context. It hides the subscription
 * and Wi-Fi overlays and sizes the coverflow and header buttons for the screen. The subscription
 * overlay drives the rest: it expands to full screen when its IsFreeContent turns false, and it
 * hands over to the Wi-Fi overlay through ShowWifiEvent. Appearance and back-button handling pass
 * control to the view model.
 */
using System;
using System.ComponentModel;
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentDetailMobilePage : GradientContentPage
    {
        double gridWidth;
        /// <summary>
        /// Cast from BindingContext after InitializeComponent, where the XAML can assign it; the
        /// cast throws if the context has another type.
        /// </summary>
        private ContentDetailPageViewModel _viewModel;
        /// <summary>
        /// Guards the iOS collapse in OnAppearing so that it runs only on the first appearance.
        /// </summary>
        public bool IsFired { get; set; }
        

        public ContentDetailMobilePage()
        {
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");
            InitializeComponent();

            _viewModel = (ContentDetailPageViewModel)BindingContext;

            // Both overlays start at zero size and invisible, so they take no layout space until a
            // handler expands them to the full screen.
            SubscriptionMobilePage.HeightRequest = 0;
            SubscriptionMobilePage.WidthRequest = 0;
            SubscriptionMobilePage.IsVisible = false;
            SubscriptionMobilePage.PropertyChanged += SubscriptionMobilePage_PropertyChanged;
            // Swaps overlays: the Wi-Fi page takes the full screen and the subscription page is
            // collapsed back to zero.
            SubscriptionMobilePage.ShowWifiEvent += (s, e) => {
                ShowWifiAuthMobilePage(App.ScreenHeight, App.ScreenWidth, true);
                ShowSubscriptionMobilePage(0, 0, false);
            };
            ShowWifiAuthMobilePage(0, 0, false);

            // Coverflow height follows screen width, e.g. 400 / 1.6 = 250, then 250 × 0.46 = 115.
            double imageHeight = App.ScreenWidth /1.6* 0.46;
            coverflow.WidthRequest = App.ScreenWidth;
            coverflow.HeightRequest = imageHeight;
            SizeControlelr();
            if (Device.RuntimePlatform != Device.Android)
            {
                CoverflowGrid.Padding = new Thickness(0,0,0,20);
                // Off Android each item is two thirds of the screen width, e.g. 390 / 1.5 = 260,
                // at a fixed height of 150.
                CoverflowGrid.ItemWidth = App.ScreenWidth / 1.5;
                CoverflowGrid.ItemHeight = 150;
            }
            // The returned task is not awaited, so the constructor carries on at once.
            sliderTitle.ScrollToAsync(0, sliderTitle.Width, true);
            NavigationPage.SetHasNavigationBar(this, false);
        }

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

        private void SizeControlelr()
        {
            BackBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BackBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BackBtn.Margin = ImageSizeProvider.SetMarginCloseButton();
            SearchBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            SearchBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            ParentBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            ParentBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            RightBtn.Margin = ImageSizeProvider.SetMarginCloseButton();
            TxtEpisodeTitle.FontSize = FontSizeProvider.LargeFont;
            if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                StackTxtPageTitle.Padding = new Thickness(0, 5, 0, 0);
            }
        }

        void SubscriptionMobilePage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only on IsFreeContent changes and only when the value becomes false. It then
            // shows the overlay full screen, sets FreeContent on the view model and resets the
            // overlay's controls.
            if (e.PropertyName.Equals("IsFreeContent"))
            {
                if (!SubscriptionMobilePage.IsFreeContent)
                {
                    SubscriptionMobilePage.HeightRequest = App.ScreenHeight;
                    SubscriptionMobilePage.WidthRequest = App.ScreenWidth;
                    SubscriptionMobilePage.IsVisible = true;
                    _viewModel.FreeContent = true;
                    SubscriptionMobilePage.InitializeControlVisibility();
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On iOS the view model is collapsed only on the first appearance. Other platforms
            // only set the flag.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (!IsFired)
                {
                    _viewModel.IsCollapse = true;
                    IsFired = true;
                }
            }
            else
            {
                IsFired = true;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                // Runs on every iOS appearance, not just the first.
                _viewModel.Subscribe();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so the default pop is skipped and
            // the view model command handles navigation.
            _viewModel.NavigateBackCommand.Execute();
            return true;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Read after base layout, so gridWidth holds the grid width from the latest size
            // allocation.
            this.gridWidth = ContentGrid.Width;
        }
    }
}
