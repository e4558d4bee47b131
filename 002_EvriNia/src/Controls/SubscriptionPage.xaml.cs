/*
 * Shows a subscription prompt as an overlay view. The constructor builds a three-by-three star
 * grid whose proportions depend on the platform, then sizes the rounded box, close button, titles
 * and buttons from the shared size and font providers. Tapping the subscribe button passes
 * navigation to whichever known view model is the BindingContext, but only while IsTrigger is
 * true. Cancelling hides the view by zeroing its size. Each layout pass with a positive size
 * reports a tracking state, and the Wi-Fi link raises ShowWifiEvent so the host page can react.
 */
using System;
using System.Collections.Generic;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionPage : ContentView
    {
        /// <summary>
        /// Read once in the constructor from the BindingContext, so a BindingContext set later is
        /// not reflected here; the direct cast yields null when no context exists yet.
        /// </summary>
        public SubscriptionPageViewModel SubscriptionPageViewModelObj;
        public OTPModel OTPModelObj { get; set; }

        public PurchaseModel PostPurchaseModelObj { get; set; }

        public Dictionary<string, string> MobileNumberAndOTP { get; set; }

        public Dictionary<string, string> SubcriptionPageParameters { get; set; }

        public long numericValue;
        public bool isNumericMobile = false, isNumericPIN = false;
        public System.Text.RegularExpressions.Regex numberFormat;
        /// <summary>
        /// Two-way bindable flag that defaults to true when no binding supplies a value.
        /// </summary>
        public static readonly BindableProperty IsFreeContentProperty = BindableProperty.Create("IsFreeContent", typeof(bool), typeof(SubscriptionPage), defaultValue: true, defaultBindingMode: BindingMode.TwoWay);

        public bool IsFreeContent
        {
            get { return (bool)GetValue(IsFreeContentProperty); }
            set { SetValue(IsFreeContentProperty, value); }
        }

        /// <summary>
        /// Gates ShowSubsciptionPageClicked; the code here sets it to true in the constructor and
        /// again on cancel.
        /// </summary>
        bool isTrigger;
        public bool IsTrigger
        {
            get { return isTrigger; }
            set { isTrigger = value; }
        }

        /// <summary>
        /// Lets the hosting page react to the Wi-Fi link without this view knowing what that page
        /// does.
        /// </summary>
        public event EventHandler ShowWifiEvent;

        public SubscriptionPage()
        {
            // Must run first, because every named control used below is created by the XAML here.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            SubscriptionPageViewModelObj = (SubscriptionPageViewModel)this.BindingContext;
            // Row and column definitions are added to the grid on each call, so this must run only
            // once per instance or the grid gains extra tracks.
            SetLayoutForSubscriptionPage();
            SetControls();
            IsTrigger = true;
            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
            // Very wide Android screens enlarge the rounded box by 1.6 times on top of its
            // provider-computed size; for example, a 2560-pixel-wide device takes this branch and
            // a 1920-pixel one does not.
            if (Device.RuntimePlatform == "Android" && App.ScreenWidth > 1920)
            {
                RoundedBoxViewControl.Scale = 1.6;
            }
            SetControls();
            var tapGestureRecognizerPrivacy = new TapGestureRecognizer();
            tapGestureRecognizerPrivacy.Tapped += TapGestureRecognizer_Tapped;
        }

        /// <summary>
        /// Star sizes split the grid proportionally. On Android the rows 10/80/10 give the middle
        /// row 80% of the height, and the columns 27/46/27 centre a 46% column. On other platforms
        /// the rows are 11/78/11 and the columns 21/60/19, so the wider centre column sits slightly
        /// left of centre.
        /// </summary>
        private void SetLayoutForSubscriptionPage()
        {
            if (Device.RuntimePlatform == "Android")
            {
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(10, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(10, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(27, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(46, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(27, GridUnitType.Star) });
            }
            else
            {
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(11, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(78, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(11, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(21, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(60, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(19, GridUnitType.Star) });
            }

        }

        /// <summary>
        /// Applies the same box and close-button sizing as SetControls, uses medium fonts for the
        /// sixth to tenth titles, and hides the Wi-Fi text when the account status equals
        /// Constants.ACTIVE.
        /// </summary>
        private void SetControlsa()
        {
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();

            CancelBtnLayoutiOS.Margin = ImageSizeProvider.SetMarginCloseButton();
            CancelBtnLayoutiOS.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtnLayoutiOS.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            MainNewTitleOneiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleTwoiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleThreeiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleFouriOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleFiveiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleSixiOS.FontSize = FontSizeProvider.MediumFont;
            MainNewTitleSeveniOS.FontSize = FontSizeProvider.MediumFont;
            MainNewTitleEightiOS.FontSize = FontSizeProvider.MediumFont;
            MainNewTitleNineiOS.FontSize = FontSizeProvider.MediumFont;
            MainNewTitleTeniOS.FontSize = FontSizeProvider.MediumFont;

            if (BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE))
                WifiPageTappedText.IsVisible = false;
        }

        /// <summary>
        /// Sizes the rounded box, the close button and all ten titles from the providers, and gives
        /// every title the large font.
        /// </summary>
        public void SetControls()
        {
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();

            BtnGotoSubscriptionPage.FontSize = FontSizeProvider.SmallFont;
            BtnGotoSubscriptionPageShadow.FontSize = FontSizeProvider.SmallFont;
            // The shadow button takes its text from the main button, so the main button's text
            // must already be set (from XAML) for the two to match.
            BtnGotoSubscriptionPageShadow.Text = BtnGotoSubscriptionPage.Text;

            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();

            CancelBtnLayoutiOS.Margin = ImageSizeProvider.SetMarginCloseButton();
            CancelBtnLayoutiOS.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtnLayoutiOS.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            MainNewTitleOneiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleTwoiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleThreeiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleFouriOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleFiveiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleSixiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleSeveniOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleEightiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleNineiOS.FontSize = FontSizeProvider.LargeFont;
            MainNewTitleTeniOS.FontSize = FontSizeProvider.LargeFont;
        }

        public void InitializeControlVisibility()
        {
            BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE);
        }

        void CancelTapped(object sender, EventArgs e)
        {
            // Zeroing the requested size as well as hiding makes the view take no layout space. It
            // also stops OnSizeAllocated from reporting tracking, because that needs a positive
            // width and height.
            this.IsVisible = false;
            this.HeightRequest = 0;
            this.WidthRequest = 0;

            // Re-arms the subscribe button so the next tap can navigate again.
            IsTrigger = true;
            // Dismisses any on-screen keyboard left open by inputs inside the overlay, through the
            // platform keyboard service.
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }

        void OverlayImageTapped(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Layout can allocate a size several times, so the tracking state may be sent more than
        /// once for a single display; zero-size passes are skipped.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0)
            {
                BaseViewModel.ADBMobileService.TrackState(Constants.ABBONAMENTOENTRAINTIM, new Dictionary<string, object>(), BaseViewModel.AppContext);
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("http://www.privacy-portal.example/footer/Privacy.html"));
        }

        /// <summary>
        /// Gotoes the subsciption page clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ShowSubsciptionPageClicked(object sender, EventArgs e)
        {
            try
            {
                if (IsTrigger)
                {
                    // The checks run in order and the first matching view model type handles
                    // navigation; if the BindingContext is none of the four types, the tap does
                    // nothing.
                    if (this.BindingContext is HomePrevPageViewModel)
                        (this.BindingContext as HomePrevPageViewModel).NavigateInAppSubscriptionPage();
                    else if (this.BindingContext is CategoryDetailPageViewModel)
                        (this.BindingContext as CategoryDetailPageViewModel).NavigateInAppSubscriptionPage();
                    else if (this.BindingContext is ContentDetailPageViewModel)
                        (this.BindingContext as ContentDetailPageViewModel).NavigateInAppSubscriptionPage();
                    else if (this.BindingContext is MediaPlayerPageViewModel)
                        (this.BindingContext as MediaPlayerPageViewModel).NavigateInAppSubscriptionPage();
                }
            }
            catch (Exception ex)
            {
                // Any exception from navigation is caught, the indicator is stopped, and the error
                // is reported with PageId "Subscription" and the activation event type instead of
                // being rethrown.
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;

                DependencyService.Get<IVisualStudioAppCenterService>().SendError(Constants.SUBSCRIPTIONACTIVATION, ex, new Dictionary<string, string>
                { { "PageId", "Subscription" }, { "EventType", Constants.SUBSCRIPTIONACTIVATION } }, ActivityType.ERROR);
            }
            finally
            {
                // Runs on success and on failure, and is queued on the main thread so the
                // indicator is always reset from the UI thread.
                Device.BeginInvokeOnMainThread(() => { activityIndicator.IsRunning = false; activityIndicator.IsVisible = false; });
            }
        }

        /// <summary>
        /// Forwards the Wi-Fi tap to subscribers with empty event arguments.
        /// </summary>
        private void TapGestureRecognizer_TappedViewWifiPage(object sender, System.EventArgs e)
        {
            var args = new System.EventArgs();

            // The null-conditional call makes the tap a no-op when no handler is attached.
            ShowWifiEvent?.Invoke(this, args);
        }
    }
}
