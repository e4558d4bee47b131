/*
 * Drives a PIN login screen: bound properties hold the input, error text, border and visibility
 * flags, and commands run the user's actions. Forward checks the PIN's length and that it parses
 * as a number, then posts it with AppContext.Id to DataService.PINVerification. On a valid reply
 * it navigates to the profile management page; otherwise it counts a wrong PIN or locks the
 * Forward button for a 30-second countdown. RecoverPin asks DataService.PIN for the PIN and shows
 * a notification on success. CancelLogin, Forward and RecoverPin share EventFired to stop a second
 * tap from acting while one is in progress, and both backend calls report exceptions through
 * AzureService instead of rethrowing.
 */
using Xamarin.Forms;
using Prism.Commands;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Unity;
using EvriNia.ServiceImplemetation;
using Prism.Navigation;
using EvriNia.DAL;
using System.Security.Cryptography;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;

namespace EvriNia.ViewModels
{
    public class LoginPageViewModel : BaseViewModel
{
        public INavigationService _navigationService;
        string txtPinInput;

        bool isEmpty;

        string txtErrorMessage;

        string txtPlaceholder;

        bool errorMsgIsVisible;

        bool errorInsertPinMsgIsVisible;

        bool isBorderColorRed;

        bool isBorderColorWhite;

        bool error;

        bool allert;

        /// <summary>
        /// Written by Forward from Int64.TryParse; isNumeric holds whether that last parse
        /// succeeded.
        /// </summary>
        public long numericValue;

        public bool isNumeric;

        int widthRequest;

        int heightRequest;

        bool isVisible;

        bool isBtnForwardEnabled;

        /// <summary>
        /// Countdown text shown during the lockout, written each second by ManageSecondsToWait and
        /// cleared when it ends.
        /// </summary>
        string txtSecondsToWait;

        bool errorSecondsToWaitIsVisible;

        public string TxtPinInput
        {
            get
            {
                return txtPinInput;
            }
            set
            {
                SetProperty(ref txtPinInput, value);
                // This branch runs for every value, empty or not, so each assignment clears the
                // error text and flag and restores the placeholder and white border. That includes
                // the empty string set by CancelLogin, RecoverPin and OnNavigatedTo.
                if (!(string.IsNullOrEmpty(TxtPinInput)) || String.IsNullOrEmpty(TxtPinInput))
                {
                    TxtErrorMessage = string.Empty;
                    Error = false;
                    IsEmpty = true;
                    TxtPlaceholder = "Inserisci il tuo PIN";
                    IsBorderColorWhite = true;
                }
            }
        }

        /// <summary>
        /// Guard against repeated commands: set before navigating or calling the backend, and
        /// checked on entry by CancelLogin, Forward's success branch and RecoverPin; Subscribe
        /// clears it.
        /// </summary>
        public bool EventFired { get; set; }

        public bool IsEmpty
        {
            get
            {
                return isEmpty;
            }
            set
            {
                SetProperty(ref isEmpty, value);
            }
        }

        public string TxtErrorMessage
        {
            get
            {
                return txtErrorMessage;
            }
            set
            {
                SetProperty(ref txtErrorMessage, value);
            }
        }

        public string TxtPlaceholder
        {
            get
            {
                return txtPlaceholder;
            }
            set
            {
                SetProperty(ref txtPlaceholder, value);
            }
        }

        public bool ErrorMsgIsVisible
        {
            get
            {
                return errorMsgIsVisible;
            }
            set
            {
                SetProperty(ref errorMsgIsVisible, value);
            }
        }

        public bool ErrorInsertPinMsgIsVisible
        {
            get
            {
                return errorInsertPinMsgIsVisible;
            }
            set
            {
                SetProperty(ref errorInsertPinMsgIsVisible, value);
            }
        }

        public bool IsBorderColorRed
        {
            get
            {
                return isBorderColorRed;
            }
            set
            {
                SetProperty(ref isBorderColorRed, value);
            }
        }

        public bool IsBorderColorWhite
        {
            get
            {
                return isBorderColorWhite;
            }
            set
            {
                SetProperty(ref isBorderColorWhite, value);
            }
        }

        public bool Error
        {
            get { return error; }
            set { SetProperty(ref error, value); }
        }

        public bool Allert
        {
            get { return allert; }
            set { SetProperty(ref allert, value); }
        }

        public int WidthRequest
        {
            get
            {
                return widthRequest;
            }

            set
            {
                SetProperty(ref widthRequest, value);
            }
        }

        public int HeightRequest
        {
            get
            {
                return heightRequest;
            }

            set
            {
                SetProperty(ref heightRequest, value);
            }
        }

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }

            set
            {
                SetProperty(ref isVisible, value);
            }
        }

        public bool IsBtnForwardEnabled
        {
            get
            {
                return isBtnForwardEnabled;
            }
            set
            {
                SetProperty(ref isBtnForwardEnabled, value);
            }
        }

        public string TxtSecondsToWait
        {
            get
            {
                return txtSecondsToWait;
            }
            set
            {
                SetProperty(ref txtSecondsToWait, value);
            }
        }

        public bool ErrorSecondsToWaitIsVisible
        {
            get
            {
                return errorSecondsToWaitIsVisible;
            }
            set
            {
                SetProperty(ref errorSecondsToWaitIsVisible, value);
            }
        }

        /// <summary>
        /// Filled by Unity property injection after construction, so it is still null inside the
        /// constructor and Initialize.
        /// </summary>
        [Unity.Dependency]
        public ITelecomVASAPI DataService { get; set; }

        PINVerificationModel pinVerificationModelObj { get; set; }

        PINModel pinModelObj { get; set; }

        bool isPinNotificationVisible;

        public bool IsPinNotificationVisible
        {
            get
            {
                return isPinNotificationVisible;
            }
            set
            {
                SetProperty(ref isPinNotificationVisible, value);
            }
        }

        /// <summary>
        /// Counts wrong-PIN replies for this instance; it is only ever incremented, so once it
        /// reaches 3 every later failed verification starts the lockout.
        /// </summary>
        int pinAttempts = 0;


        bool isRunning;

        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            set
            {
                SetProperty(ref isRunning, value);
            }
        }

        public DelegateCommand CancelLoginCommand
        {
            get;
            set;
        }

        public DelegateCommand RecoverPinCommand
        {
            get;
            set;
        }
       
        public DelegateCommand ForwardCommand
        {
            get;
            set;
        }

        public DelegateCommand CloseTappedCommand
        {
            get;
            set;
        }

        public DelegateCommand ImageClose
        {
            get;
            set;
        }

        private IVisualStudioAppCenterService azureService;

        public IVisualStudioAppCenterService AzureService
        {
            get
            {
                return azureService;
            }

            set
            {
                azureService = value;
            }
        }

        /// <summary>
        /// Initialize builds the commands and the default error state; the size requests then start
        /// at 0 and IsVisible at false.
        /// </summary>
        public LoginPageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureServiceAPI) : base(navigationService)
        {
            _navigationService = navigationService;
            Initialize();
            this.HeightRequest = 0;
            this.WidthRequest = 0;
            this.IsVisible = false;
            this.azureService = azureServiceAPI;
        }

        /// <summary>
        /// Forward and RecoverPin are wrapped in async lambdas, so executing the command starts the
        /// task and returns at its first await. The remaining assignments set the starting state:
        /// no error text, red border, notification hidden, Forward enabled.
        /// </summary>
        public void Initialize()
        {
            CancelLoginCommand = new DelegateCommand(CancelLogin);
            RecoverPinCommand = new DelegateCommand(async()=>await RecoverPin());
            ForwardCommand = new DelegateCommand(async() => await Forward());
            CloseTappedCommand = new DelegateCommand(CloseTapped);
            ImageClose = new DelegateCommand(ImageCloseCommand);
            ErrorInsertPinMsgIsVisible = false;
            ErrorMsgIsVisible = false;
            Error = false;
            IsBorderColorRed = true;
            IsBorderColorWhite = false;
            TxtPlaceholder = "Inserisci il tuo PIN";
            ErrorMsgIsVisible = false;
            TxtErrorMessage = string.Empty;
            Allert = false;
            IsPinNotificationVisible = false;
            IsBtnForwardEnabled = true;
            ErrorSecondsToWaitIsVisible = false;
        }

        /// <summary>
        /// CloseTapped and ImageCloseCommand both only hide the PIN-recovery notification, each
        /// behind its own command.
        /// </summary>
        void CloseTapped()
        {
            IsPinNotificationVisible = false;
        }
        public void ImageCloseCommand()
        {
            IsPinNotificationVisible = false;
        }

        /// <summary>
        /// The EventFired check stops a second tap from navigating back twice; the flag stays set
        /// until Subscribe or a later Forward call clears it. Clearing TxtPinInput also resets the
        /// error display through its setter.
        /// </summary>
        public void CancelLogin()
        {
            if (_navigationService != null && !EventFired)
            {
                EventFired = true;
                TxtPinInput = string.Empty;
                _navigationService.GoBack();
            }
        }

        public async Task Forward()
        {
            pinVerificationModelObj = new PINVerificationModel();
            CheckConnection(() => { return; });
            try
            {
                if (!String.IsNullOrEmpty(TxtPinInput))
                {
                    // Length is checked first and takes priority, so the non-numeric message
                    // appears only for text of the right length that fails to parse.
                    isNumeric = Int64.TryParse(TxtPinInput, out numericValue);
                    if (TxtPinInput.Length != Constants.LOGINPINLenght)
                    {
                        DisplayErrorMessage(Constants.LOGIN_INVALID_PIN_ERROR);
                    }
                    else if (!isNumeric)
                    {
                        DisplayErrorMessage(Constants.NON_NUMERIC_PIN_ERROR);
                    }

                    // Only input that passed both checks reaches the backend; IsRunning marks the
                    // call as in progress until one of the branches below clears it.
                    if (!String.IsNullOrEmpty(TxtPinInput) && isNumeric && TxtPinInput.Length == Constants.LOGINPINLenght)
                    {
                        IsRunning = true;
                        pinVerificationModelObj = await DataService.PINVerification.PostAsync(AppContext.Id, TxtPinInput);
                        // Success needs both RESULT_OK and Valid set to true. EventFired keeps a
                        // second concurrent Forward from navigating again, and on Android the PIN
                        // is also stored through AccountCredential before navigating.
                        if (pinVerificationModelObj.Resultcode.Equals(Constants.RESULT_OK) && pinVerificationModelObj.Valid == true)
                        {
                            if (!EventFired)
                            {
                                EventFired = true;
                                if (Device.RuntimePlatform == "Android")
                                {
                                    EvriNia.ServiceImplemetation.AccountCredential.AddAccountCredential(TxtPinInput);
                                }
                                NavigateToPage(Constants.PROFILEMANAGEMENT_PAGE, null);
                            }
                        }
                        else
                            if (pinVerificationModelObj.Resultcode.Equals(Constants.KO_PIN_0_ATTEMPTS_REMAINING) || pinAttempts >= 3)
                        {
                            // Lockout happens when the backend reports no attempts left, or when
                            // three wrong replies were already counted. For example, after three
                            // INCORRECT_PIN replies pinAttempts is 3, so the fourth failed reply
                            // lands here whatever its code. IsRunning is cleared before the await
                            // so the busy indicator hides during the countdown.
                            ErrorSecondsToWaitIsVisible = true;
                            IsBtnForwardEnabled = false;
                            DisplayErrorMessage(Constants.PIN_ATTEMPT_EXCEEDS_ERROR);
                            Allert = true;
                            IsRunning = false;
                            await ManageSecondsToWait();
                        }
                        else
                        {
                            // Any other reply is treated as a wrong PIN and counted toward the
                            // lockout.
                            DisplayErrorMessage(Constants.INCORRECT_PIN_ERROR);
                            pinAttempts++;
                        }
                        IsRunning = false;
                        return;
                    }
                }
                else
                {
                    ErrorInsertPinMsgIsVisible = true;
                    ErrorMsgIsVisible = true;
                    Error = true;
                    TxtErrorMessage = "";
                    IsBorderColorWhite = false;
                    IsBorderColorRed = true;
                    TxtPlaceholder = "Inserisci il tuo PIN";
                }


            }
            catch (Exception e)
            {
                IsRunning = false;
                // Exceptions from the call or the reply handling are reported twice, as an error
                // with message and stack trace and as a KO content-error event, and are not
                // rethrown.
                AzureService.SendError(Constants.LOGIN_PAGE, e, new Dictionary<string, string>
                    {
                       { "Exception" , e.Message },
                        { "StackTrace" , e.StackTrace }
                    }, ActivityType.ERROR);

                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>
                                {
                                    {"PageId", Constants.LOGIN},
                                    {"EventType", Constants.CONTENTERROR },
                                    {"Status", "KO" },
                                    {"ReturnCode", e.Message },
                                    { "System", "Backend"},
                                    { "Functionality", "PINVerification"}
                                }, ActivityType.EVENT);

            }
            finally
            {
                // Runs on every exit, including after navigation or after a whole countdown, so
                // EventFired guards a Forward call only while that call is running.
                EventFired = false;
            }
        }

        /// <summary>
        /// Shows 30 down to 1, one value per second, keeping Forward disabled on each pass, then
        /// clears the text, hides the countdown and re-enables the button. Forward awaits this, so
        /// that call lasts about 30 seconds.
        /// </summary>
        private async Task ManageSecondsToWait()
        {
            byte secondsToWait = 30;
            while (secondsToWait > 0)
            {
                IsBtnForwardEnabled = false;
                TxtSecondsToWait = string.Format(Constants.PIN_ATTEMPT_EXCEEDS_COUNTDOWN, secondsToWait--, secondsToWait == 1 ? "o" :"i");
                await  Task.Delay(1000);
            }
            TxtSecondsToWait = string.Empty;
            ErrorSecondsToWaitIsVisible = false;
            IsBtnForwardEnabled = true;

        }

        /// <summary>
        /// Clears EventFired; OnNavigatedTo calls it on every platform except iOS.
        /// </summary>
        public void Subscribe()
        {
            EventFired = false;
        }

        /// <summary>
        /// Shared error display for Forward's validation and backend replies: shows the given text,
        /// hides the insert-PIN hint and switches the border to red.
        /// </summary>
        public void DisplayErrorMessage(string errorMessage)
        {
            TxtErrorMessage = errorMessage;
            ErrorInsertPinMsgIsVisible = false;
            ErrorMsgIsVisible = true;
            Error = true;
            IsBorderColorWhite = false;
            IsBorderColorRed = true;

        }

        /// <summary>
        /// Does nothing while EventFired is set. Otherwise it flags the call and fetches the PIN
        /// for AppContext.Id. On RESULT_OK it shows the notification and clears the input; on any
        /// other code it shows the backend's message. Both flags are reset on normal completion and
        /// in the catch.
        /// </summary>
        public async Task RecoverPin()
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    IsRunning = true;
                    pinModelObj = new PINModel();
                    pinModelObj = await DataService.PIN.GetAsync(AppContext.Id);
                    if (pinModelObj.Resultcode.Equals(Constants.RESULT_OK))
                    {
                        IsPinNotificationVisible = true;
                        ErrorMsgIsVisible = false;
                        TxtPinInput = string.Empty;
                    }
                    else
                    {
                        TxtErrorMessage = pinModelObj.Message;
                        ErrorMsgIsVisible = true;
                    }
                    EventFired = false;
                    IsRunning = false;
                }
            }
            catch (Exception e)
            {
                EventFired = false;
                IsRunning = false;
                AzureService.SendError(Constants.LOGIN_PAGE, e, new Dictionary<string, string>
                    {
                        { "Exception" , e.Message },
                        { "StackTrace" , e.StackTrace }
                    }, ActivityType.ERROR);

                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>
                                {
                                    {"PageId", Constants.LOGIN},
                                    {"EventType", Constants.CONTENTERROR },
                                    {"Status", "KO" },
                                    {"ReturnCode", e.Message },
                                    { "System", "Backend"},
                                    { "Functionality", "Recover PIN"}
                                }, ActivityType.EVENT);
            }
        }

        /// <summary>
        /// Unlike CancelLogin, this has no EventFired guard and leaves the input as it is.
        /// </summary>
        public void GoBack()
        {
            if (_navigationService != null)
            {
                _navigationService.GoBack();
            }
        }

        public override void OnNavigatedFrom(NavigationParameters parameters)
        {

        }

        /// <summary>
        /// On iOS EventFired is not reset here, so it keeps whatever value the last command left.
        /// Clearing TxtPinInput resets the error display through its setter.
        /// </summary>
        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            if (Device.RuntimePlatform != Device.iOS)
            {
                this.Subscribe();
            }
            TxtPinInput = string.Empty;

        }
    }
}
