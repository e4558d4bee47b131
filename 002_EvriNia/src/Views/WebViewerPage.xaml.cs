/*
 * A Xamarin.Forms page that shows web content in a WebView, hiding a splash image, activity bar
 * and title two seconds after each completed navigation. The view model comes from the XAML
 * binding context and is kept told whether the page is in landscape, from the page size, from an
 * iOS orientation message, or from the Android device idiom. Ten seconds after a navigation it
 * sends a play action to analytics, but only if the same content is still selected. Usage time
 * starts on each appearance and is posted on each disappearance. The isNavigating flag is set by
 * the WebView navigation events and read by both back handlers; on iOS back always leaves the
 * page, while on Android it first steps back through web history.
 */
using FFImageLoading.Forms;
using Unity;
using Prism.Unity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    public partial class WebViewerPage : ContentPage
    {
        WebViewSource list;
        /// <summary>
        /// True from a Navigating event until the next Navigated event; the back handlers treat a
        /// navigation in progress like available history and call GoBack.
        /// </summary>
        bool isNavigating = false;
        /// <summary>
        /// Read from BindingContext, which the XAML sets, so it is only usable after
        /// InitializeComponent.
        /// </summary>
        WebViewerPageViewModel viewModel;

        public DateTime StartAt { get; private set; }
        public DateTime EndAt { get; private set; }
        public TimeSpan TotalAt { get; private set; }

        public WebViewerPage()
        {
            InitializeComponent();

            // This cast throws if the XAML binding context is of another type.
            viewModel = (WebViewerPageViewModel)BindingContext;

            // SetControls adds its own Navigated handler before the one added below, so both
            // handlers run on every navigation.
            SetControls();
            
            // hide navigation bar
            NavigationPage.SetHasNavigationBar(this, false);

            SizeChanged += (sender, e) =>
            {
                // Sets the flag from the real size, so the page counts as landscape when wider than tall.
                viewModel.IsLandscapeModeOn = Width > Height;
                // Called after the flag is updated so it works from the new orientation.
                viewModel.GetBackgroundURL();
            };

            // Tablets get the large font and other devices the extra large one.
            if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Tablet)
            {
                TitleTxt.FontSize = FontSizeProvider.LargeFont;
            }
            else
            {
                TitleTxt.FontSize = FontSizeProvider.ExtraLargeFont;
            }

            // Records when the page was built.
            StartAt = DateTime.Now;

            WebViewControl.Navigated += WebViewControl_Navigated;
            WebViewControl.Navigating += WebViewControl_Navigating;
        }

        private void WebViewControl_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // To get the navigation event
            isNavigating = true;
        }

        private void WebViewControl_Navigated(object sender, WebNavigatedEventArgs e)
        {
            isNavigating = false;

            // The terms page is never tracked; the returned task is not awaited, so the handler
            // returns while the ten second wait runs.
            if (viewModel.Url != null && !viewModel.Url.Contains("terms-conditions-privacy"))
            {
                CheckPlayedContent(viewModel.contentID);
            }
        }

        public async Task CheckPlayedContent(string catalogId)
        {
            // After the wait, the id captured at navigation is compared with the current one:
            // captured "A" but now "B" means the user moved on and nothing is sent; an empty id is
            // also skipped.
            await Task.Delay(10000);

            if (!string.IsNullOrEmpty(catalogId) && viewModel.contentID.Equals(catalogId))
            {
                // Gives a label such as "Puzzle - contentid 42".
                var ContentTitle = viewModel.ContentTitle + " - contentid " + viewModel.contentID;
                // smart kid app - track action 'gioco' for the played content
                BaseViewModel.ADBMobileService.TrackAction(Constants.PLAY, new Dictionary<string, object>
                    {
                        { "smartkid.categoria", "gioco" },
                        { "smartkid.contenuto", ContentTitle },
                        { "smartkid.contentid", viewModel.contentID }
                    }, BaseViewModel.AppContext);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == Device.iOS)
            {
                this.viewModel.Subscribe();
                MessagingCenter.Send(this, "AllowLandscapeModeTrue"); // added for image landscape image supports
                // Whenever this message arrives, the landscape flag is reset from the platform
                // orientation service, so only exact landscape counts as landscape.
                MessagingCenter.Subscribe<object>(this, "AllButUpsideDown", (sender) =>
                {
                    var orientation = DependencyService.Get<IDeviceOrientation>().GetOrientation();
                    if (orientation.Equals(DeviceOrientations.Landscape))
                    {
                        viewModel.IsLandscapeModeOn = true;
                    }
                    else
                    {
                        viewModel.IsLandscapeModeOn = false;
                    }
                });
                // Only on iOS: the terms page gets a 45 unit top margin and other pages none; with
                // no Url the margin is left as it was.
                if(viewModel.Url != null)
                {
                    if (viewModel.Url.Contains("terms-conditions-privacy"))
                    {
                        this.WebViewControl.Margin = new Thickness(0, 45, 0, 0);
                    }
                    else
                    {
                        this.WebViewControl.Margin = new Thickness(0, 0, 0, 0);
                    }
                }
                
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                MessagingCenter.Send(this, "AllowLandscapeModeTrue"); // added for image landscape image supports
                // Android phones are always treated as portrait and Android tablets as landscape,
                // whatever the real orientation.
                if (Device.Idiom.Equals(TargetIdiom.Phone))
                {
                    this.viewModel.IsLandscapeModeOn = false;
                }
                else
                {
                    this.viewModel.IsLandscapeModeOn = true;
                }
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                this.viewModel.Subscribe();
            }

            // start tracking total time spent
            var usageService = (Xamarin.Forms.Application.Current as PrismApplication).Container.Resolve<IUsageTracking>();
            // Paired with PostTotalUsage in OnDisappearing, so each visible stretch of the page is
            // timed; the service comes from the Prism Unity container.
            usageService.InitializeStartTime();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // post total time spent
            var usageService = (Xamarin.Forms.Application.Current as PrismApplication).Container.Resolve<IUsageTracking>();
            usageService.PostTotalUsage();
        }

        public void SetControls()
        {
            // Transparent backgrounds let whatever sits behind the WebView and grid show through
            // while content loads.
            WebViewControl.BackgroundColor = Color.Transparent;
            RootGrid.BackgroundColor = Color.Transparent;

            // Runs on every navigation, not only the first: two seconds after each one the splash
            // image, activity bar and title are hidden and the WebView shown.
            WebViewControl.Navigated += async (sender, e) =>
            {
                await Task.Delay(2000);
                WebViewControl.IsVisible = true;
                activityBar.IsEnabled = false; activityBar.IsVisible = false;
                SplashImage.IsVisible = false; SplashImage.HeightRequest = 0;
                TitleTxt.IsVisible = false;
            };

            if (Device.Idiom == TargetIdiom.Phone)
            {
                BtnNavigateBack.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
                BtnNavigateBack.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            }

            // Phones get a (5,10) margin, Android tablets (10,10), and remaining devices (10,25).
            if (Device.Idiom.Equals(TargetIdiom.Phone))
            {
                BtnNavigateBack.Margin = new Thickness(5, 10, 00, 0);
            }
            else if(Device.RuntimePlatform.Equals("Android"))
            {
                BtnNavigateBack.Margin = new Thickness(10, 10, 00, 0);
            }
            else
            {
                BtnNavigateBack.Margin = new Thickness(10, 25, 00, 0);
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Portrait: iOS gets 20 units of top padding, other platforms none.
            if (height > width)
            {
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    RootGrid.Padding = new Thickness(0, 20, 0, 0);
                }
                else
                {
                    RootGrid.Padding = new Thickness(0, 0, 0, 0);
                }
            }
            else
            {
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    // Landscape on iOS sizes the WebView to the full screen dimensions held by App
                    // before the shared landscape padding is applied.
                    WebViewControl.HorizontalOptions = LayoutOptions.FillAndExpand;
                    WebViewControl.VerticalOptions = LayoutOptions.FillAndExpand;
                    WebViewControl.WidthRequest = App.ScreenWidth;
                    WebViewControl.HeightRequest = App.ScreenHeight;
                }
                RootGrid.Padding = ControlSizeProvider.SetWebViewerPageMargin();
            }
        }

        private void NavigateBackTapped(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                MessagingCenter.Send(this, "AllowLandscapeModeFalse"); // added for image landscape image supports
                // iOS always leaves the page; the source is cleared first so the page stops
                // loading before the view model navigates back.
                WebViewControl.Source = null;
                viewModel.NavigateBackCommand.Execute();
            }
            else
            {
                // Android steps back through web history while it can, or while a load is in
                // progress; only with neither does it clear the source and leave.
                if (WebViewControl.CanGoBack || isNavigating)
                {
                    WebViewControl.GoBack();
                }
                else
                {
                    MessagingCenter.Send(this, "AllowLandscapeModeFalse"); // added for image landscape image supports
                    this.WebViewControl.Source = string.Empty;
                    viewModel.NavigateBackCommand.Execute();
                }
            }
            
        }

        protected override bool OnBackButtonPressed()
        {
            // Every branch returns true, so the system default back action never runs; the page is
            // only left through NavigateBackCommand.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                MessagingCenter.Send(this, "AllowLandscapeModeFalse"); // added for image landscape image supports
                this.WebViewControl.Source = null;
                viewModel.NavigateBackCommand.Execute();
                return true;
            }
            else
            {
                if (WebViewControl.CanGoBack || isNavigating)
                {
                    WebViewControl.GoBack();
                    return true;
                }
                else
                {
                    MessagingCenter.Send(this, "AllowLandscapeModeFalse"); // added for image landscape image supports
                    this.WebViewControl.Source = string.Empty;
                    viewModel.NavigateBackCommand.Execute();
                    return true;
                }
            }
        }
    }
}
