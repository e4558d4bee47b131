/*
 * Runs a two-step phone check inside an overlay view. Step one takes a mobile number and posts it
 * through the OTP API; on a success code it swaps to the second grid. Step two sends the same
 * number with the typed code; on success it fills the shared app context, loads account details,
 * may navigate to the welcome page, then collapses the view and saves the context. Both steps
 * reread the phone entry, so its text links the two requests. Layout and sizes are set once in the
 * constructor, and each handler drives the spinner, error labels and analytics tracking.
 */
using System;
using System.Collections.Generic;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using System.Text.RegularExpressions;

namespace EvriNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WifiAuthPage : ContentView
    {
        /// <summary>
        /// Scratch output for the long.TryParse calls in both handlers; each call overwrites it.
        /// </summary>
        public long numericValue;
        public bool isNumericMobile;
        public bool isNumericPIN;
        /// <summary>
        /// Stays null until the first send tap builds it.
        /// </summary>
        public Regex numberFormat;

        /// <summary>
        /// Holds the latest OTP response, replaced by each send or verify call.
        /// </summary>
        public OTPModel OTPModelObj { get; set; }

        public WifiAuthPage()
        {
            // Must run first, because every later call reads named XAML elements that are null
            // until the markup is loaded.
            InitializeComponent();
            SetLayoutForWifiAuthPage();
            SetControls();
            // The spinner starts hidden; each handler shows it only while its request runs.
            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
            // Scale multiplies the size already requested in SetControls, so on wide Android
            // screens the box renders at 1.5 times that size.
            if (Device.RuntimePlatform == Device.Android && App.ScreenWidth > 1820)
            {
                RoundedBoxViewControl.Scale = 1.5;
            }
        }

        private void SetControls()
        {
            // The view always opens on step one.
            GridAuthenticationPageOne.IsVisible = true;
            GridAuthenticationPageTwo.IsVisible = false;

            //roundedboxview size and corner radius
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            // Height and width come from the same provider call, so the box is square.
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();

            //Cross image Size
            CancelBtnLayoutOne.Margin = ImageSizeProvider.SetMarginCloseButton();
            CancelBtnLayoutOne.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtnLayoutOne.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            CancelBtnLayoutTwo.Margin = ImageSizeProvider.SetMarginCloseButton();
            CancelBtnLayoutTwo.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtnLayoutTwo.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            //Set font sizes
            TxtMobile.FontSize = FontSizeProvider.SetMediumFont();
            TxtErrorMessageOne.FontSize = FontSizeProvider.SetSmallFont();
            TxtErrorMessageTwo.FontSize = FontSizeProvider.SetSmallFont();
            EntryPhoneNumber.FontSize = FontSizeProvider.SetSmallFont();
            EntryCode.FontSize = FontSizeProvider.SetSmallFont();

            //WifiAuth Buttons Font Size
            BtnSendCode.FontSize = FontSizeProvider.SetSmallFont();
            BtnVerify.FontSize = FontSizeProvider.SetSmallFont();
        }

        private void SetLayoutForWifiAuthPage()
        {
            // Star sizes split space by ratio: rows 10/80/10 give the middle row 80% of the
            // height, and columns 27/46/27 centre a 46% wide column. The return keeps the other
            // set from being added, which would leave six rows and six columns.
            if (Device.RuntimePlatform == Device.Android)
            {
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(46, GridUnitType.Star) });
                MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                return;
            }
            // Other platforms use rows 11/78/11 and columns 21/60/19, so the content column takes
            // 60% of the width and starts 21% from the left.
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(19, GridUnitType.Star) });
        }

        /// <summary>
        /// A zero size plus IsVisible false collapses the view; nothing in this class reopens it.
        /// </summary>
        private void ShowWifiAuthPage(int height, int width, bool isVisible)
        {
            this.HeightRequest = height;
            this.WidthRequest = width;
            this.IsVisible = isVisible;
        }

        private async void SendCodeClicked(object sender, EventArgs e)
        {
            try
            {
                activityIndicator.IsVisible = true;
                activityIndicator.IsRunning = true;
                // The empty fallback keeps Trim off a null value and sends a blank entry to the
                // insert-number branch.
                string mobileNumber = string.Empty;
                if (!string.IsNullOrEmpty(EntryPhoneNumber.Text))
                {
                    mobileNumber = EntryPhoneNumber.Text.Trim();
                }
                // The step-two label is built before validation, but it is only seen once the
                // second grid is shown.
                TxtMobile.Text = ViewModels.Utilities.WifiAuthLabels.TextStep2.Replace("{PHONENUMBER}", mobileNumber);

                // A fresh model means a rejected number leaves no earlier response here.
                OTPModelObj = new OTPModel();

                numberFormat = new Regex(@"\d{10}");
                isNumericMobile = long.TryParse(mobileNumber, out numericValue);

                // IsMatch succeeds on any run of ten digits anywhere in the text, so the exact
                // length check against Constants.MobileLength is what limits the total length.
                if (!string.IsNullOrEmpty(mobileNumber) && numberFormat.IsMatch(mobileNumber) && mobileNumber.Length == Constants.MobileLength)
                {

                    // The API receives the number with Constants.MOBILE_PREFIX in front; the
                    // stored user id below uses the bare number.
                    OTPModelObj = await new TelecomVASAPI().OTP.PostAsync(Constants.MOBILE_PREFIX + mobileNumber);
                    // On any other result code the server message is shown and the user stays on
                    // step one.
                    if (OTPModelObj.Resultcode.Equals(Constants.RESULT_OK))
                    {
                        //Save the generated userid
                        Constants.UserID = Constants.EncryptSha1Hash(Constants.EncryptMd5Hash(mobileNumber));
                        BaseViewModel.AppContext.UserID = Constants.UserID;
                        TxtErrorMessageOne.Text = string.Empty;

                        //Show the second page
                        GridAuthenticationPageOne.IsVisible = false;
                        GridAuthenticationPageTwo.IsVisible = true;
                        BaseViewModel.ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEINSERIMENTOCODICE, new Dictionary<string, object>(), BaseViewModel.AppContext);
                    }
                    else
                    {
                        TxtErrorMessageOne.Text = OTPModelObj.Message;
                    }
                }
                else if (string.IsNullOrEmpty(mobileNumber))
                {
                    TxtErrorMessageOne.Text = Constants.INSERT_MOBILE_NUMBER_ERROR;
                }
                else
                {
                    TxtErrorMessageOne.Text = Constants.INVALID_MOBILE_NUMBER_ERROR;
                }
                // The normal branches end here; the catch repeats these lines so the spinner also
                // stops after an exception.
                activityIndicator.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
            catch (Exception ex)
            {
                // Any exception in this handler, including one from PostAsync, shows a generic
                // message and is reported to the error service under "Subscription".
                TxtErrorMessageOne.Text = Constants.UNABLE_TO_GET_INFORMATION;
                //TO GENERATE THE HTTPREQUEST EXCEPTION EVENT
                DependencyService.Get<IVisualStudioAppCenterService>().SendError("Subscription", ex, new Dictionary<string, string> { { "Error", Constants.UNABLE_TO_GET_INFORMATION } }, ActivityType.ERROR);
                activityIndicator.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
        }

        private async void VerifyClicked(object sender, EventArgs e)
        {
            try
            {
                activityIndicator.IsVisible = true;
                activityIndicator.IsRunning = true;
                // The number is read again from the step-one entry rather than stored, so editing
                // it changes what is verified.
                string mobileNumber = string.Empty;
                if (!string.IsNullOrEmpty(EntryPhoneNumber.Text))
                {
                    mobileNumber = EntryPhoneNumber.Text.Trim();
                }
                isNumericPIN = long.TryParse(EntryCode.Text, out numericValue);
                // Codes up to PINLenght characters that parse as a long go to the API, so a
                // shorter numeric code is sent too. With the default style, long.TryParse also
                // accepts a leading sign or surrounding spaces.
                if (!string.IsNullOrEmpty(EntryCode.Text) && EntryCode.Text.Length <= Constants.PINLenght && isNumericPIN)
                {

                    OTPModelObj = await new TelecomVASAPI().OTP.GetAsync(Constants.MOBILE_PREFIX + mobileNumber, EntryCode.Text);
                    // Success needs both a non-null ID and the OK result code.
                    if (OTPModelObj.ID != null && OTPModelObj.Resultcode.Equals(Constants.RESULT_OK))
                    {
                        BaseViewModel.AppContext.Id = OTPModelObj.ID;
                        // This ACTIVE status is what the catch block checks to choose its message.
                        BaseViewModel.AppContext.AccountStatus = Constants.ACTIVE;
                        BaseViewModel.AppContext.ActivationDate = DateTime.Now;
                        await AccountDetails.GetAccountDetails();

                        // Navigation happens only for a returning user with a subscription,
                        // through whichever of the two view model types is the binding context.
                        // With any other context nothing navigates, but LineType is still set.
                        if (!BaseViewModel.AppContext.IsFirstLaunch
                            && BaseViewModel.AppContext.HasSubscription)
                        {
                            if (this.BindingContext is InAppSubscriptionPageViewModel)
                            {
                                (this.BindingContext as InAppSubscriptionPageViewModel).NavigateToPage(Constants.WELCOME_PAGE);
                            }
                            else if (this.BindingContext is HomePrevPageViewModel)
                            {
                                (this.BindingContext as HomePrevPageViewModel).NavigateToPage(Constants.WELCOME_PAGE);
                            }
                            //Set linetype
                            Constants.LineType = "TIM";
                        }

                        //Hide the auth page in both scenarios
                        ShowWifiAuthPage(0, 0, false);

                        // Saving comes after every context field is set, so the saved copy
                        // includes the Id, status, activation date and the loaded account details.
                        SaveAndLoadService saveAndLoadService = new SaveAndLoadService();
                        //Save all important app properties to show next time
                        //without calling api
                        saveAndLoadService.SaveJsonAsync(BaseViewModel.AppContext);
                        BaseViewModel.ADBMobileService.TrackAction(Constants.RICONOSCIMENTOUTENTEOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
                    }
                    else
                    {
                        // On failure the user stays on step two, sees the server message, and the
                        // KO state is tracked.
                        TxtErrorMessageTwo.Text = OTPModelObj.Message;
                        BaseViewModel.ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEKO, new Dictionary<string, object>(), BaseViewModel.AppContext);
                    }
                }
                else if (string.IsNullOrEmpty(EntryCode.Text))
                {
                    TxtErrorMessageTwo.Text = Constants.INSERT_PIN_ERROR;
                }
                else if (EntryCode.Text.Length != Constants.PINLenght || !isNumericPIN)
                {
                    // Reached only when the code is non-empty and is either longer than PINLenght
                    // or not numeric; shorter numeric codes took the API branch above.
                    TxtErrorMessageTwo.Text = Constants.INVALID_PIN_ERROR;
                }
                activityIndicator.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
            catch (Exception ex)
            {
                // An ACTIVE status, as set above after a successful check, picks the
                // account-specific message, for example when GetAccountDetails throws; otherwise
                // the generic message is used. The chosen text is then reported along with the
                // exception message and stack trace.
                if (BaseViewModel.AppContext.AccountStatus == Constants.ACTIVE)
                {
                    TxtErrorMessageTwo.Text = Constants.UNABLE_TO_GET_ACCOUNT_INFO;
                }
                else
                {
                    TxtErrorMessageTwo.Text = Constants.UNABLE_TO_GET_INFORMATION;
                }

                //TO EXCEPTION EVENT OF ACCOUNT DETAILS API
                DependencyService.Get<IVisualStudioAppCenterService>().SendError(Constants.SUBSCRIPTIONACTIVATION, ex, new Dictionary<string, string> { { "Error", TxtErrorMessageTwo.Text }, { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);

                // Stops the spinner on the failure path as well.
                activityIndicator.IsVisible = false;
                activityIndicator.IsRunning = false;
            }
        }

        private void CancelTappedOne(object sender, EventArgs e)
        {
            // Both close buttons collapse the view and hide the keyboard through the platform
            // keyboard service.
            ShowWifiAuthPage(0, 0, false);
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }

        private void CancelTappedTwo(object sender, EventArgs e)
        {
            // Same as the step-one close, so the entered text is kept for the next time the view
            // is shown.
            ShowWifiAuthPage(0, 0, false);
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }

        private void OverlayImageTapped(object sender, EventArgs e)
        {

        }
    }
}
