/*
 * Shows a content detail screen with a gradient background, a coverflow sized from the screen, and
 * two overlays that start hidden. The subscription overlay opens full screen when it reports the
 * content is not free, and its Wi-Fi event swaps it for the Wi-Fi authentication overlay. Back
 * presses and, on iOS, each appearance are passed to the ContentDetailPageViewModel binding
 * context.
 */
using System;
using Xamarin.Forms;
using EvriNia.ViewModels;
using Prism.Navigation;
using EvriNia.Controls;
using System.ComponentModel;

namespace EvriNia.Views
{
    public partial class ContentDetailPage : GradientContentPage
    {
        /// <summary>
        /// Static, so every instance of this page shares the one flag.
        /// </summary>
        static bool isWifiAuthShown = false;

        public ContentDetailPage()
        {
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");
            InitializeComponent();

            // Overlays are hidden with zero size as well as IsVisible false, so they take no
            // layout space.
            ShowWifiAuthPage(0, 0, false);

            SubscriptionPage.HeightRequest = 0;
            SubscriptionPage.WidthRequest = 0;
            SubscriptionPage.IsVisible = false;
            SubscriptionPage.PropertyChanged += SubscriptionPage_PropertyChanged;
            SubscriptionPage.ShowWifiEvent += (s, e) => {
                // Uses the page's current size, so the Wi-Fi overlay covers the whole page.
                ShowWifiAuthPage(this.Height, this.Width, true);
                ShowSubscriptionPage(0, 0, false);
                isWifiAuthShown = true;
            };

            CoverflowGrid.ItemHeight = App.ScreenHeight * 0.3; 

            var width = App.ScreenWidth;
            var height = App.ScreenHeight;

            if(Device.RuntimePlatform.Equals("iOS"))
            {
                // On a 400-wide screen the coverflow is 216 wide and 112.32 tall here, or 90.72
                // tall on other platforms.
                coverflow.WidthRequest = width * 0.54;
                coverflow.HeightRequest = coverflow.WidthRequest * 0.52;
            }
            else 
            {
                coverflow.WidthRequest = width * 0.54;
                coverflow.HeightRequest = coverflow.WidthRequest * 0.42;
            }
          
            NavigationPage.SetHasNavigationBar(this, false);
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

        private void SubscriptionPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when IsFreeContent changes to false; any other property change is ignored.
            if(e.PropertyName.Equals("IsFreeContent") && !SubscriptionPage.IsFreeContent)
            {
                SubscriptionPage.HeightRequest = App.ScreenHeight;
                SubscriptionPage.WidthRequest = App.ScreenWidth;
                SubscriptionPage.IsVisible = true;

                (BindingContext as ContentDetailPageViewModel).FreeContent = true;
                SubscriptionPage.InitializeControlVisibility();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so Subscribe can be called more than once.
            if(Device.RuntimePlatform == "iOS")
            {
                //Subscribe to user
                (BindingContext as ContentDetailPageViewModel).Subscribe();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as ContentDetailPageViewModel).NavigateBackCommand.Execute();
            // Returning true stops the default back behaviour, leaving navigation to the command.
            return true;
        }

    }
}
