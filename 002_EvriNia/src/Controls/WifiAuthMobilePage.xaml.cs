/*
 * Runs a two-step phone verification inside a view, with one grid per step. The send-code handler
 * checks the typed mobile number, asks the telecom OTP service to send a code, then swaps to the
 * second grid. The verify handler reads the same phone entry again and sends it with the typed
 * code. On success it fills the shared BaseViewModel.AppContext, loads account details, may
 * navigate to the welcome page, hides the view and saves the context. Each step shows its errors
 * in its own label and reports exceptions to App Center.
 */
using System;
using System.Text.RegularExpressions;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Controls
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class WifiAuthMobilePage : ContentView
  {
    /// <summary>
    /// Both handlers overwrite this with the number they parse; they decide only on whether
    /// TryParse succeeded.
    /// </summary>
    public long numericValue;
    public bool isNumericMobile, isNumericPIN = false;
    public Regex numberFormat;

    /// <summary>
    /// Replaced with a fresh result on every send and verify, so it only ever holds the latest
    /// service response.
    /// </summary>
    public OTPModel OTPModelObj { get; set; }

    /// <summary>
    /// Builds the XAML first, because SetControls and the spinner lines use the named elements it
    /// creates.
    /// </summary>
    public WifiAuthMobilePage()
    {
      InitializeComponent();
      SetControls();
      activityIndicator.IsRunning = false;
      activityIndicator.IsVisible = false;
    }

    #region SetControls
    /// <summary>
    /// Always starts on step one. The shadow buttons copy their text from the real buttons, so this
    /// must run after InitializeComponent has set those texts.
    /// </summary>
    private void SetControls()
    {
      GridAuthenticationPageOne.IsVisible = true;
      GridAuthenticationPageTwo.IsVisible = false;

      CancelBtnOne.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
      CancelBtnOne.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
      CancelBtnOne.Margin = ImageSizeProvider.SetMargin();

      CancelBtnTwo.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
      CancelBtnTwo.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
      CancelBtnTwo.Margin = ImageSizeProvider.SetMargin();

      EntryPhoneNumber.FontSize = FontSizeProvider.SmallFont;

      BtnSendCode.FontSize = FontSizeProvider.SmallFont;
      BtnSendCodeShadow.FontSize = FontSizeProvider.SmallFont;
      BtnSendCodeShadow.Text = BtnSendCode.Text;

      TxtErrorMessageTwo.FontSize = FontSizeProvider.SmallFont;

      EntryCode.FontSize = FontSizeProvider.SmallFont;

      BtnVerify.FontSize = FontSizeProvider.SmallFont;
      BtnVerifyShadow.FontSize = FontSizeProvider.SmallFont;
      BtnVerifyShadow.Text = BtnVerify.Text;

      TxtErrorMessageOne.Text = " ";

    }

    /// <summary>
    /// The cancel handlers and a successful verify call this with 0, 0, false, which collapses the
    /// view instead of removing it.
    /// </summary>
    private void ShowWifiAuthMobilePage(int height, int width, bool isVisible)
    {
      HeightRequest = height;
      WidthRequest = width;
      IsVisible = isVisible;
    }
    #endregion

    #region Events
    /// <summary>
    /// Turns the spinner on first; both the normal path and the catch block turn it off again.
    /// </summary>
    private async void SendCodeClicked(object sender, EventArgs e)
    {
      try
      {
        activityIndicator.IsVisible = true;
        activityIndicator.IsRunning = true;
        string mobileNumber = string.Empty;
        //save the mobile number entry
        if (!string.IsNullOrEmpty(EntryPhoneNumber.Text))
        {
          mobileNumber = EntryPhoneNumber.Text.Trim();
        }

        // Builds the step-two message before validation, putting the trimmed number where the
        // {PHONENUMBER} token was.
        TxtConfirmationMessageOne.Text = ViewModels.Utilities.WifiAuthLabels.TextStep2.Replace("{PHONENUMBER}", mobileNumber);

        OTPModelObj = new OTPModel();
        //Regex to accept only 10 digit
        numberFormat = new Regex(@"\d{10}");
        // validate if the something in the phone number, if not display error message
        isNumericMobile = long.TryParse(mobileNumber, out numericValue);

        // The regex needs ten digits in a row somewhere, and the length must equal MobileLength.
        // For example, "333 1234567" has no run of ten digits, so it gets the invalid-number
        // message.
        if (!String.IsNullOrEmpty(mobileNumber) && numberFormat.IsMatch(mobileNumber) && mobileNumber.Length == Constants.MobileLength)
        {
          // The server gets the number with MOBILE_PREFIX added.
          OTPModelObj = await new TelecomVASAPI().OTP.PostAsync(Constants.MOBILE_PREFIX + mobileNumber);
          if (OTPModelObj.Resultcode.Equals(Constants.RESULT_OK))
          {
            // The user ID is an MD5 hash, then a SHA-1 hash, of the bare number without the
            // prefix. It is stored both in Constants and in the shared context.
            Constants.UserID = Constants.EncryptSha1Hash(Constants.EncryptMd5Hash(mobileNumber));
            BaseViewModel.AppContext.UserID = Constants.UserID;
            TxtErrorMessageOne.Text = string.Empty;
            GridAuthenticationPageOne.IsVisible = false;
            GridAuthenticationPageTwo.IsVisible = true;
            BaseViewModel.ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEINSERIMENTOCODICE, new System.Collections.Generic.Dictionary<string, object>(), BaseViewModel.AppContext);
          }
          else
          {
            TxtErrorMessageOne.Text = OTPModelObj.Message;
          }
        }
        else if (String.IsNullOrEmpty(EntryPhoneNumber.Text))
        {
          TxtErrorMessageOne.Text = Constants.INSERT_MOBILE_NUMBER_ERROR;
        }
        else
        {
          TxtErrorMessageOne.Text = Constants.INVALID_MOBILE_NUMBER_ERROR;
        }
        activityIndicator.IsVisible = false;
        activityIndicator.IsRunning = false;
      }
      catch (Exception ex)
      {
        // The spinner lines at the end of the try block are skipped when an exception is thrown,
        // so it is reset here.
        TxtErrorMessageOne.Text = Constants.UNABLE_TO_GET_INFORMATION;
        DependencyService.Get<IVisualStudioAppCenterService>().SendError("Subscription", ex, new System.Collections.Generic.Dictionary<string, string> { { "Error", Constants.UNABLE_TO_GET_INFORMATION } }, ActivityType.ERROR);
        activityIndicator.IsVisible = false;
        activityIndicator.IsRunning = false;
      }
    }

    /// <summary>
    /// Reads the number from the step-one entry, which keeps its text after the grids swap.
    /// </summary>
    private async void VerifyClicked(object sender, EventArgs e)
    {
      try
      {
        activityIndicator.IsVisible = true;
        activityIndicator.IsRunning = true;
        string mobileNumber = string.Empty;
        if (!string.IsNullOrEmpty(EntryPhoneNumber.Text))
        {
          mobileNumber = EntryPhoneNumber.Text.Trim();
        }

        isNumericPIN = long.TryParse(EntryCode.Text, out numericValue);
        // A numeric code no longer than PINLenght goes to the server. An empty code gets the
        // insert message. A longer or non-numeric code gets the invalid message.
        if (!String.IsNullOrEmpty(EntryCode.Text) && EntryCode.Text.Length <= Constants.PINLenght && isNumericPIN)
        {
          OTPModelObj = await new TelecomVASAPI().OTP.GetAsync(Constants.MOBILE_PREFIX + mobileNumber, EntryCode.Text);
          // Success needs both a non-null ID and an OK result code; otherwise the server's message
          // is shown.
          if (OTPModelObj.ID != null && OTPModelObj.Resultcode.Equals(Constants.RESULT_OK))
          {
            BaseViewModel.AppContext.Id = OTPModelObj.ID;
            // The status is set to ACTIVE before the account-details call. That lets the catch
            // block tell a failed account load from an earlier failure.
            BaseViewModel.AppContext.AccountStatus = Constants.ACTIVE;
            BaseViewModel.AppContext.ActivationDate = DateTime.Now;
            await AccountDetails.GetAccountDetails();
            // Set after the await, so it applies to whatever AccountInfo holds once the load has
            // finished.
            BaseViewModel.AppContext.AccountInfo.ForceTermCondition = false;
            // Navigates only when this is not the first launch and a subscription exists. Which
            // view model navigates depends on the BindingContext type; any other type does not
            // navigate, though the report is still sent.
            if (BaseViewModel.AppContext.IsFirstLaunch == false && BaseViewModel.AppContext.HasSubscription == true)
            {
              if (this.BindingContext is InAppSubscriptionPageViewModel)
              {
                ((InAppSubscriptionPageViewModel)this.BindingContext).NavigateToPage(Constants.WELCOME_PAGE, null);
              }
              else if (this.BindingContext is HomePrevPageViewModel)
              {
                ((HomePrevPageViewModel)this.BindingContext).NavigateToPage(Constants.WELCOME_PAGE, null);
              }
              // send report to Visual Studio AppCenter in the clould
              Constants.LineType = "TIM";
              DependencyService.Get<IVisualStudioAppCenterService>().SendReport(Constants.SUBSCRIPTIONACTIVATION, new System.Collections.Generic.Dictionary<string, string> { { "PageId", Constants.WIFI }, { "EventType", Constants.SUBSCRIPTIONACTIVATION } }, ActivityType.EVENT);
            }

            // The view is hidden before the context is saved and the tracking action is sent.
            ShowWifiAuthMobilePage(0, 0, false);
            SaveAndLoadService saveAndLoadServiceObj = new SaveAndLoadService();
            saveAndLoadServiceObj.SaveJsonAsync(BaseViewModel.AppContext);
            BaseViewModel.ADBMobileService.TrackAction(Constants.RICONOSCIMENTOUTENTEOK, new System.Collections.Generic.Dictionary<string, object>(), BaseViewModel.AppContext);
          }
          else
          {
            TxtErrorMessageTwo.Text = OTPModelObj.Message;
          }
        }
        else if (String.IsNullOrEmpty(EntryCode.Text))
        {
          TxtErrorMessageTwo.Text = Constants.INSERT_PIN_ERROR;
        }
        else if (EntryCode.Text.Length != Constants.PINLenght || !isNumericPIN)
        {
          TxtErrorMessageTwo.Text = Constants.INVALID_PIN_ERROR;
        }
        activityIndicator.IsVisible = false;
        activityIndicator.IsRunning = false;
      }
      catch (Exception ex)
      {
        // ACTIVE here means the OTP check passed and the failure came later, such as in
        // GetAccountDetails. The user then sees the account-info message instead of the general
        // one.
        if (BaseViewModel.AppContext.AccountStatus == Constants.ACTIVE)
        {
          TxtErrorMessageTwo.Text = Constants.UNABLE_TO_GET_ACCOUNT_INFO;
        }
        else
        {
          TxtErrorMessageTwo.Text = Constants.UNABLE_TO_GET_INFORMATION;
        }
        // The reported error is whatever text the label was just given, along with the exception's
        // message and stack trace.
        DependencyService.Get<IVisualStudioAppCenterService>().SendError("Subscription Activation", ex, new System.Collections.Generic.Dictionary<string, string> { { "Error", TxtErrorMessageTwo.Text }, { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
        activityIndicator.IsVisible = false;
        activityIndicator.IsRunning = false;
      }
    }

    /// <summary>
    /// The close button on step one uses this; it hides the view and the keyboard without resetting
    /// any fields.
    /// </summary>
    private void CancelTappedOne(object sender, EventArgs e)
    {
      ShowWifiAuthMobilePage(0, 0, false);
      //hide keyboard
      DependencyService.Get<IKeyboardHelper>().HideKeyboard();
    }

    /// <summary>
    /// Does the same as CancelTappedOne, for step two's close button.
    /// </summary>
    private void CancelTappedTwo(object sender, EventArgs e)
    {
      ShowWifiAuthMobilePage(0, 0, false);
      //hide keyboard
      DependencyService.Get<IKeyboardHelper>().HideKeyboard();
    }

    private void OverlayImageTapped(object sender, EventArgs e)
    {
    }
    #endregion
  }
}
