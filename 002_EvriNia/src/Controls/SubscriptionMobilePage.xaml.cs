/*
 * Shows a subscription overlay and passes the user's actions to whichever page view model is its
 * binding context. The view adapts its control sizes and visible sections to the platform and to
 * whether the account status equals Constants.ACTIVE. The constructor sizes the shared controls on
 * every platform. On Android it also listens for tutorial-page messages that hide the view, and on
 * iOS it sizes a separate set of iOS-only controls. The subscribe and in-app buttons choose their
 * action by the binding context's view model type, and a successful purchase hides the view and
 * sends analytics. IsTrigger gates both buttons and is set back to true when the user cancels.
 */
using FFImageLoading.Forms;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SubscriptionMobilePage : ContentView
    {
        /// <summary>
        /// Holds the BindingContext cast right after InitializeComponent. SetFullSize uses this
        /// stored reference, but the click handlers read BindingContext again each time they run,
        /// so the two can refer to different objects.
        /// </summary>
        public SubscriptionPageViewModel SubscriptionPageViewModelObj;
        /// <summary>
        /// With OneWayToSource, values move only from this view to the bound source. Setting
        /// IsFreeContent in the constructor therefore pushes true into whatever property a host
        /// binds it to, and changes on the host side never come back.
        /// </summary>
        public static readonly BindableProperty IsFreeContentProperty = BindableProperty.Create(nameof(IsFreeContent), typeof(bool), typeof(SubscriptionMobilePage), defaultValue: true, defaultBindingMode: BindingMode.OneWayToSource);

        private void ShowActivityIndicator()
        {
            activityIndicator.IsRunning = true;
            activityIndicator.IsVisible = true;
        }

        public OTPModel OTPModelObj { get; set; }
        public PurchaseModel PostPurchaseModelObj { get; set; }
        public Dictionary<string, string> MobileNumberAndOTP { get; set; }
        /// <summary>
        /// These public fields are written by ContinueClicked during validation and keep the last
        /// parsed number, result and pattern after it returns.
        /// </summary>
        public long numericValue;
        public bool isNumericMobile;
        public bool isNumericPIN;
        public Regex numberFormat;
        public bool IsFreeContent
        {
            get { return (bool)GetValue(IsFreeContentProperty); }
            set { SetValue(IsFreeContentProperty, value); }
        }
        /// <summary>
        /// Backing field for IsTrigger. SubscribeClicked and ShowSubsciptionPageClicked do nothing
        /// while it is false, and CancelTapped sets it back to true.
        /// </summary>
        bool isTrigger;
        public bool IsTrigger
        {
            get { return isTrigger; }
            set { isTrigger = value; }
        }
        /// <summary>
        /// Raised by TapGestureRecognizer_TappedViewWifiPage with this view as the sender.
        /// </summary>
        public event EventHandler ShowWifiEvent;
        public Dictionary<string, string> SubcriptionPageParameters { get; set; }
        public SubscriptionMobilePage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The cast runs after InitializeComponent, so it sees whatever context the XAML set.
            // It throws InvalidCastException if that context is some other non-null type.
            SubscriptionPageViewModelObj = (SubscriptionPageViewModel)BindingContext;
            // Pushes true to any OneWayToSource binding on the host as soon as the view is built.
            IsFreeContent = true;
            // Runs on every platform, before the platform-specific setup below.
            SetControls();
            IsTrigger = true;
            if (Device.RuntimePlatform.Equals("Android"))
            {
                // Hides the view when either tutorial page sends "CloseSubscriptionPage". The two
                // subscriptions are identical and differ only in the sender type. Both are
                // registered with this view as the subscriber.
                MessagingCenter.Subscribe<TutorialPreMobilePage>(this, "CloseSubscriptionPage", (sender) =>
                {
                    if (this.IsVisible)
                    {
                        this.IsVisible = false;
                    }
                });

                MessagingCenter.Subscribe<TutorialMobilePage>(this, "CloseSubscriptionPage", (sender) =>
                {
                    if (this.IsVisible)
                    {
                        this.IsVisible = false;
                    }
                });
            }
            else
            {
                // iOS has its own copies of the close button, image and headings, so they are
                // sized separately here.
                SetControlsiOS();
            }

            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;

            // The privacy link is wired in code rather than XAML, so TxtBottomThree only becomes
            // tappable once this line has run.
            var TapGesture = new TapGestureRecognizer();
            TapGesture.Tapped += TapGestureRecognizer_Tapped;
            TxtBottomThree.GestureRecognizers.Add(TapGesture);
        }

        private void SetControlsiOS()
        {
            CancelBtniOS.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtniOS.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CancelBtniOS.Margin = ImageSizeProvider.SetMargin();

            CiaoImageiOS.HeightRequest = ImageSizeProvider.SetCiaoImageLargeHeight();
            CiaoImageiOS.WidthRequest = ImageSizeProvider.SetCiaoImageLargeWidth();
            // Unlike the shared CiaoImage, the iOS image also gets an iPhone-specific margin.
            CiaoImageiOS.Margin = ImageSizeProvider.SetMarginCiaoIconIphoneIOS();

            HeadingNewOneiOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewTwoiOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewThreeiOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewFouriOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewFiveiOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewSixiOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewSeveniOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewEightiOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewNineiOS.FontSize = FontSizeProvider.LargeFont;
            HeadingNewTeniOS.FontSize = FontSizeProvider.LargeFont;

        }

        private void SetControls()
        {
            CancelBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CancelBtn.Margin = ImageSizeProvider.SetMargin();

            CiaoImage.HeightRequest = ImageSizeProvider.SetCiaoImageLargeHeight();
            CiaoImage.WidthRequest = ImageSizeProvider.SetCiaoImageLargeWidth();

            HeadingNewOne.FontSize = FontSizeProvider.LargeFont;
            HeadingNewTwo.FontSize = FontSizeProvider.LargeFont;
            HeadingNewThree.FontSize = FontSizeProvider.LargeFont;
            HeadingNewFour.FontSize = FontSizeProvider.LargeFont;
            HeadingNewFive.FontSize = FontSizeProvider.LargeFont;
            // Headings six to ten use the medium font here, but their iOS copies all use the large
            // font.
            HeadingNewSix.FontSize = FontSizeProvider.MediumFont;
            HeadingNewSeven.FontSize = FontSizeProvider.MediumFont;
            HeadingNewEight.FontSize = FontSizeProvider.MediumFont;
            HeadingNewNine.FontSize = FontSizeProvider.MediumFont;
            HeadingNewTen.FontSize = FontSizeProvider.MediumFont;

            if (Device.RuntimePlatform == Device.iOS)
            {
                BtnGotoSubscriptionPage.FontSize = FontSizeProvider.SmallFont;
                BtnGotoSubscriptionPageShadow.FontSize = FontSizeProvider.SmallFont;
                // Copies the button's text once, so the shadow label matches only the text set by
                // the time the constructor runs. Later changes to BtnGotoSubscriptionPage.Text do
                // not reach the shadow.
                BtnGotoSubscriptionPageShadow.Text = BtnGotoSubscriptionPage.Text;
            }
            else
            {
                // Two points smaller than the small font. For example, if SmallFont is 14, the
                // label is 14 − 2 = 12.
                WifiPageTappedText.FontSize = FontSizeProvider.SmallFont - 2;
            }

            TxtBottomOne.FontSize = FontSizeProvider.MicroFont;
            TxtBottomTwo.FontSize = FontSizeProvider.MicroFont;
            TxtBottomThree.FontSize = FontSizeProvider.MicroFont;
            HyperlinkLabel.FontSize = FontSizeProvider.MicroFont;

            // Active accounts never see the wifi prompt, on either platform's copy of the label.
            if (BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE))
            {

                WifiPageTappedText.IsVisible = false;
                WifiPageTappedTextiOS.IsVisible = false;
            }
        }

        /// <summary>
        /// Sets the Android and iOS copies of the wifi label together, so both platforms' layouts
        /// stay in step.
        /// </summary>
        internal void VisibilityWifiPageTappedText(bool isVisible)
        {
            WifiPageTappedText.IsVisible = isVisible;
            WifiPageTappedTextiOS.IsVisible = isVisible;
        }

        public void SetFullSize()
        {
            // On iOS the view fills the screen through explicit size requests. On other platforms
            // it instead turns on the view model's overlay and grid visibility flags, using the
            // stored SubscriptionPageViewModelObj.
            if(Device.RuntimePlatform == Device.iOS)
            {
                WidthRequest = (Double)App.ScreenWidth;
                HeightRequest = (Double)App.ScreenHeight;
            }
            else
            {
                SubscriptionPageViewModelObj.OverlayCaptureVisibility = true;
                SubscriptionPageViewModelObj.SubscriptionPageGridVisibility = true;
            }
        }

        public void InitializeControlVisibility()
        {
            // Both branches hide the bottom section and show the new heading. The active-account
            // branch also hides the wifi prompt.
            if (BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE))
            {
                SetControlsForTimUsers();
            }
            else
            {
                SetConrolsForNonTimUsers();
            }
        }

        private void SetConrolsForNonTimUsers()
        {
            SubsciptionBottom.IsVisible = false;
            SubscriptionNewHeading.IsVisible = true;
        }

        private void SetControlsForTimUsers()
        {
            SubsciptionBottom.IsVisible = false;
            SubscriptionNewHeading.IsVisible = true;

            VisibilityWifiPageTappedText(false);
        }

        /// <summary>
        /// Moves from the heading step to the bottom section: it hides SubscriptionNewHeading and
        /// shows SubsciptionBottom, whatever the account status.
        /// </summary>
        private void AvantiClicked(object sender, EventArgs e)
        {
            SubscriptionNewHeading.IsVisible = false;
            if (BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE))
            {
                SubsciptionBottom.IsVisible = true;
            }
            else
            {
                SubsciptionBottom.IsVisible = true;
            }
        }

        private async void ContinueClicked(object sender, EventArgs e)
        {
            activityIndicator.IsRunning = true;
            activityIndicator.IsVisible = true;
            var mobileNumber = string.Empty;

            OTPModelObj = new OTPModel();
            // \d{10} matches ten digits in a row anywhere in the string, so the length check below
            // is what rejects longer input.
            numberFormat = new Regex(@"\d{10}");
            try
            {
                isNumericMobile = Int64.TryParse(mobileNumber, out numericValue);
                // All four checks must pass. If MobileLength were 10, " 3471234567" would parse,
                // because TryParse allows leading whitespace, and would match the pattern, but it
                // fails on length 11. "-347123456" parses and has length 10, but it has only nine
                // digits, so the pattern fails.
                if (!string.IsNullOrEmpty(mobileNumber) && isNumericMobile && numberFormat.IsMatch(mobileNumber) && mobileNumber.Length == Constants.MobileLength)
                {
                    // The number is sent to the OTP endpoint with Constants.MOBILE_PREFIX in front
                    // of it. The prefix is not part of the value that gets validated or hashed.
                    var result = await new TelecomVASAPI().OTP.PostAsync(Constants.MOBILE_PREFIX + mobileNumber);
                    OTPModelObj = result;
                    if (OTPModelObj.Resultcode.Equals(Constants.RESULT_OK))
                    {
                        // The user ID comes from passing the bare mobile number through the MD5
                        // helper and then the SHA1 helper. The result is stored in both the static
                        // Constants.UserID and the application context, so other code reading
                        // either one sees the same value.
                        Constants.UserID = Constants.EncryptSha1Hash(Constants.EncryptMd5Hash(mobileNumber));
                        BaseViewModel.AppContext.UserID = Constants.UserID;
                    }
                }
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
            }
            catch (Exception)
            {
                // Any failure in the OTP call only clears the spinner. OTPModelObj keeps the empty
                // model created above, and nothing is reported.
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
            }
        }

        private async void SubscribeClicked(object sender, EventArgs e)
        {
            try
            {
                if (IsTrigger)
                {
                    // Shows the spinner through the main-thread dispatcher, because this handler
                    // can continue after awaits.
                    Device.BeginInvokeOnMainThread(() => {
                        activityIndicator.IsRunning = true;
                        activityIndicator.IsVisible = true;
                    });

                    // A new empty dictionary is made on each tap and handed to the view model in
                    // Subscribe.
                    MobileNumberAndOTP = new Dictionary<string, string>();

                    await Subscribe();
                }
            }
            catch (Exception ex)
            {
                // Clears the spinner at once, then reports the exception to the error-reporting
                // service obtained from DependencyService, tagged with the subscription page and
                // event type.
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
                Xamarin.Forms.DependencyService.Get<IVisualStudioAppCenterService>().SendError(EvriNia.ViewModels.Constants.SUBSCRIPTIONACTIVATION, ex, new Dictionary<string, string>
                {
                    { "PageId", "Subscription" },
                    { "EventType", Constants.SUBSCRIPTIONACTIVATION }
                }, EvriNia.IDependencyServices.ActivityType.ERROR);
            }
            finally
            {
                // Runs whether Subscribe succeeds, fails or is skipped because IsTrigger is false,
                // so the spinner never stays visible after the handler ends.
                Device.BeginInvokeOnMainThread(() =>
                {
                    activityIndicator.IsRunning = false;
                    activityIndicator.IsVisible = false;
                });
            }
        }

        private void ShowSubsciptionPageClicked(object sender, EventArgs e)
        {
            try
            {
                if (IsTrigger)
                {
                    // The view works with four host view models, tried in order. If the context is
                    // none of them, the tap does nothing apart from the finally block.
                    if (BindingContext is HomePrevPageViewModel)
                    {
                        ((HomePrevPageViewModel)(BindingContext)).NavigateInAppSubscriptionPage();
                    }
                    else if (BindingContext is CategoryDetailPageViewModel)
                    {
                        ((CategoryDetailPageViewModel)(BindingContext)).NavigateInAppSubscriptionPage();
                    }
                    else if (BindingContext is ContentDetailPageViewModel)
                    {
                        ((ContentDetailPageViewModel)(BindingContext)).NavigateInAppSubscriptionPage();
                    }
                    else if (BindingContext is MediaPlayerPageViewModel)
                    {
                        ((MediaPlayerPageViewModel)(BindingContext)).NavigateInAppSubscriptionPage();
                    }
                }
            }
            catch (Exception ex)
            {
                activityIndicator.IsRunning = false;
                activityIndicator.IsVisible = false;
                Xamarin.Forms.DependencyService.Get<IVisualStudioAppCenterService>().SendError(EvriNia.ViewModels.Constants.SUBSCRIPTIONACTIVATION, ex, new Dictionary<string, string>
                {
                    { "PageId", "Subscription" },
                    { "EventType", Constants.SUBSCRIPTIONACTIVATION }
                }, EvriNia.IDependencyServices.ActivityType.ERROR);
            }
            finally
            {
                // This handler never shows the spinner, but it still clears it, along with any
                // spinner left over from another handler.
                Device.BeginInvokeOnMainThread(() =>
                {
                    activityIndicator.IsRunning = false;
                    activityIndicator.IsVisible = false;
                });
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Xamarin.Forms passes non-positive sizes before the first real layout, and those are
            // skipped. Each later positive allocation, such as one after a rotation, sends the
            // tracking state again.
            if (width > 0 && height > 0)
            {
                BaseViewModel.ADBMobileService.TrackState(Constants.ABBONAMENTOENTRAINTIM, new Dictionary<string, object>(), BaseViewModel.AppContext);
            }
        }

        private async Task Subscribe()
        {
            // The four branches are the same apart from the cast type. Each awaits the view
            // model's subscription flow and then reads IsPurchaseSucceeded, so the flag must be
            // final once the awaited task completes.
            if (BindingContext is HomePrevPageViewModel)
            {
                await ((HomePrevPageViewModel)BindingContext).NavigationForSubscriptionPage(MobileNumberAndOTP);

                if (((HomePrevPageViewModel)BindingContext).IsPurchaseSucceeded)
                {
                    // Sets a static value that the rest of the app shares, not state that belongs
                    // only to this view.
                    Constants.LineType = "TIM";
                    this.IsVisible = false;

                    // The first branch reports its PageId as the literal "Subscription", while the
                    // other three use Constants.SUBSCRIPTION.
                    Xamarin.Forms.DependencyService.Get<IVisualStudioAppCenterService>().SendReport(EvriNia.ViewModels.Constants.SUBSCRIPTIONACTIVATION, new Dictionary<string, string>
                    {
                        { "PageId", "Subscription" },
                        { "EventType", Constants.SUBSCRIPTIONACTIVATION }
                    }, EvriNia.IDependencyServices.ActivityType.EVENT);

                    // Sends the success action to the mobile analytics service held by
                    // BaseViewModel, along with the shared application context.
                    BaseViewModel.ADBMobileService.TrackAction(Constants.ABBONAMENTOOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
                }
            }
            else if (BindingContext is CategoryDetailPageViewModel)
            {
                await ((CategoryDetailPageViewModel)BindingContext).NavigationForSubscriptionPage(MobileNumberAndOTP);

                if (((CategoryDetailPageViewModel)BindingContext).IsPurchaseSucceeded)
                {
                    this.IsVisible = false;
                    Constants.LineType = "TIM";

                    Xamarin.Forms.DependencyService.Get<IVisualStudioAppCenterService>().SendReport(EvriNia.ViewModels.Constants.SUBSCRIPTIONACTIVATION, new Dictionary<string, string>
                    {
                        { "PageId", Constants.SUBSCRIPTION },
                        { "EventType", Constants.SUBSCRIPTIONACTIVATION }
                    }, EvriNia.IDependencyServices.ActivityType.EVENT);

                    BaseViewModel.ADBMobileService.TrackAction(Constants.ABBONAMENTOOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
                }
            }
            else if (BindingContext is ContentDetailPageViewModel)
            {
                await ((ContentDetailPageViewModel)BindingContext).NavigationForSubscriptionPage(MobileNumberAndOTP);

                if (((ContentDetailPageViewModel)BindingContext).IsPurchaseSucceeded)
                {
                    this.IsVisible = false;
                    Constants.LineType = "TIM";

                    Xamarin.Forms.DependencyService.Get<IVisualStudioAppCenterService>().SendReport(EvriNia.ViewModels.Constants.SUBSCRIPTIONACTIVATION, new Dictionary<string, string>
                    {
                        { "PageId", Constants.SUBSCRIPTION },
                        { "EventType", Constants.SUBSCRIPTIONACTIVATION }
                    }, EvriNia.IDependencyServices.ActivityType.EVENT);

                    BaseViewModel.ADBMobileService.TrackAction(Constants.ABBONAMENTOOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
                }
            }
            else if (BindingContext is MediaPlayerPageViewModel)
            {
                await ((MediaPlayerPageViewModel)BindingContext).NavigationForSubscriptionPage(MobileNumberAndOTP);

                if (((MediaPlayerPageViewModel)BindingContext).IsPurchaseSucceeded)
                {
                    this.IsVisible = false;
                    Constants.LineType = "TIM";

                    Xamarin.Forms.DependencyService.Get<IVisualStudioAppCenterService>().SendReport(EvriNia.ViewModels.Constants.SUBSCRIPTIONACTIVATION, new Dictionary<string, string>
                    {
                        { "PageId", Constants.SUBSCRIPTION },
                        { "EventType", Constants.SUBSCRIPTIONACTIVATION }
                    }, EvriNia.IDependencyServices.ActivityType.EVENT);

                    BaseViewModel.ADBMobileService.TrackAction(Constants.ABBONAMENTOOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
                }
            }
        }

        private void ConfirmClicked(object sender, EventArgs e)
        {
        }

        private void CancelTapped(object sender, EventArgs e)
        {
            // Cancel is the only handler that sets IsTrigger back to true. It also closes the
            // on-screen keyboard through a platform helper so the keyboard does not stay open over
            // the hidden view.
            this.IsVisible = false;
            IsTrigger = true;
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens a fixed privacy web page outside the app through Device.OpenUri.
            Device.OpenUri(new Uri("http://www.nordel.example/privacy.html"));
        }

        private void OverlayImageTapped(object sender, EventArgs e)
        {

        }

        private void TapGestureRecognizer_TappedViewWifiPage(object sender, EventArgs e)
        {
            EventArgs arg = new EventArgs();
            // The event is called directly, with no check for subscribers.
            ShowWifiEvent(this, arg);
        }
    }
}
