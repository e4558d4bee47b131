/*
 * Drives the screen for creating or changing a 4-digit PIN. Initialize builds the commands,
 * creates a TelecomVASAPI for DataService and picks the create or modify label and placeholder
 * from AppContext.Haspin. CreatePin validates the input and sends it with AppContext.Id through
 * DataService.PIN.PutAsync. On RESULT_OK it marks the PIN as set, stores it with
 * AccountCredential, moves to profile management and sends telemetry; other replies show the
 * backend message. OnNavigatedTo and OnNavigatedFrom bracket the page visit with START and STOP
 * activity reports through AzureService.
 */
using Prism.Commands;
using System;
using System.Collections.Generic;
using Plugin.Connectivity;
using Prism.Navigation;
using Unity;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using Xamarin.Forms;
using EvriNia.ServiceImplemetation;
using Newtonsoft.Json;


namespace EvriNia.ViewModels
{
    public class PinRegisterationPageViewModel : BaseViewModel
    {
        public INavigationService _navigationService;

        string txtPinInput;

        string id;

        string txtPlaceHolder;

        bool errorMsgIsVisible;

        bool errorInsertPinMsgIsVisible;

        bool error;

        bool isBorderColorWhite;

        string placeHolderTextColor;

        string txtErrorMessage;

        bool lblCreatePINVisibility;

        bool blModifyPINVisibility;

        /// <summary>
        /// Written by CreatePin from Int32.TryParse; isNumeric holds whether that parse succeeded.
        /// </summary>
        public int numericValue;

        public bool isNumeric;

        /// <summary>
        /// Exact PIN length that CreatePin requires before calling the backend.
        /// </summary>
        public const int PINNumberLength = 4;

        int widthRequest;

        int heightRequest;

        bool isVisible;

        public string TxtPinInput
        {
            get
            {
                return txtPinInput;
            }
            set
            {
                SetProperty(ref txtPinInput, value);
            }
        }

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                SetProperty(ref id, value);
            }
        }

        public string TxtPlaceHolder
        {
            get
            {
                return txtPlaceHolder;
            }
            set
            {
                SetProperty(ref txtPlaceHolder, value);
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
        public bool Error
        {
            get { return error; }
            set { SetProperty(ref error, value); }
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

        public string PlaceHolderTextColor
        {
            get
            {
                return placeHolderTextColor;
            }
            set
            {
                SetProperty(ref placeHolderTextColor, value);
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

        public bool LblCreatePINVisibility
        {
            get
            {
                return lblCreatePINVisibility;
            }
            set
            {
                SetProperty(ref lblCreatePINVisibility, value);
            }
        }

        public bool LblModifyPINVisibility
        {
            get
            {
                return blModifyPINVisibility;
            }
            set
            {
                SetProperty(ref blModifyPINVisibility, value);
            }
        }

        public ITelecomVASAPI DataService { get; set; }

        public PINModel PINModelObj { get; set; }

        public bool IsCreatePinRequest { get; set; }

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

        /// <summary>
        /// Set by CreatePin after a successful save and, within this class, cleared only by
        /// Subscribe; while it is set, CreatePin does nothing.
        /// </summary>
        public bool EventFired { get; set; }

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

        IVisualStudioAppCenterService AzureService { get; set; }

        public DelegateCommand CreatePinCommand
        {
            get;
            set;
        }
        public DelegateCommand CancelCommand
        {
            get;
            set;
        }

        /// <summary>
        /// AzureService is assigned after Initialize, which does not use it.
        /// </summary>
        public PinRegisterationPageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            _navigationService = navigationService;
            Initialize();
            AzureService = azureService;
            this.HeightRequest = 0;
            this.WidthRequest = 0;
            this.IsVisible = false;
        }

        public void Subscribe()
        {
            EventFired = false;
        }

        /// <summary>
        /// Runs once from the constructor, so the create or modify labels reflect AppContext.Haspin
        /// at construction time; CreatePin setting Haspin later does not update them in this
        /// instance. DataService is created here rather than injected.
        /// </summary>
        public void Initialize()
        {
            CancelCommand = new DelegateCommand(Cancel);
            CreatePinCommand = new DelegateCommand(CreatePin);
            TxtErrorMessage = string.Empty;
            ErrorInsertPinMsgIsVisible = false;
            ErrorMsgIsVisible = false;
            IsBorderColorWhite = false;
            DataService = new TelecomVASAPI();
            if (!AppContext.Haspin)
            {
                LblCreatePINVisibility = true;
                LblModifyPINVisibility = false;
                TxtPlaceHolder = "Crea il tuo PIN";
            }
            else
            {
                LblCreatePINVisibility = false;
                LblModifyPINVisibility = true;
                TxtPlaceHolder = "Modifica il tuo PIN";
            }
        }

        /// <summary>
        /// The Put call is awaited, as Forward in the login page awaits its call, so the UI thread
        /// stays free until the backend replies.
        /// </summary>
        public async void CreatePin()
        {
            PINModelObj = new PINModel();
            try
            {
                // Taps are ignored after a successful save (EventFired) and while PutAsync is
                // pending, since IsRunning is set before the await.
                if (!EventFired && !IsRunning)
                {
                    if (!String.IsNullOrEmpty(TxtPinInput))
                    {
                        // The length and numeric checks are independent, so both can fire and the
                        // later message wins. "12a" fails both and ends showing the numeric error;
                        // "12345" parses but fails length, and neither reaches the backend.
                        isNumeric = Int32.TryParse(TxtPinInput, out numericValue);

                        if (TxtPinInput.Length != PINNumberLength)
                        {
                            DisplayErrorMessage("PIN non valido , dovrebbe essere di 4 cifre");
                        }
                        if (!isNumeric)
                        {
                            DisplayErrorMessage("PIN deve essere numerico");
                        }
                        if (!String.IsNullOrEmpty(TxtPinInput.ToString()) && isNumeric && TxtPinInput.Length == PINNumberLength)
                        {
                            IsRunning = true;
                            PINModelObj = await DataService.PIN.PutAsync(AppContext.Id, TxtPinInput);
                              if (PINModelObj.Resultcode.Equals(Constants.RESULT_OK))
                              {
                                // On success EventFired blocks further saves and Haspin is set
                                // before navigating. If the page was opened from profile
                                // management, PreviousPage is cleared and the stack is popped;
                                // otherwise profile management is pushed.
                                EventFired = true;
                                AppContext.Haspin = true;
                                    AccountCredential.AddAccountCredential(TxtPinInput);
                                    if (AppContext.PreviousPage == Constants.PROFILEMANAGEMENT_PAGE)
                                    {
                                        AppContext.PreviousPage = "";
                                        _navigationService.GoBack();
                                    }
                                    else
                                    {
                                        NavigateToPage(Constants.PROFILEMANAGEMENT_PAGE, null);
                                    }
                                // Page-change and PIN-modification telemetry are sent only after a
                                // successful save.
                                AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string>
                                {
                                    {"PreviuosPageID", Constants.PINREGISTER },
                                    {"PageID", Constants.PARENT_AREA},
                                    {"EventType", Constants.CHANGEPAGEEVENT }
                                }, ActivityType.EVENT);
                                AzureService.SendReport(Constants.PINMODIFICATION, new Dictionary<string, string>
                                {
                                    {"PageID", Constants.PINREGISTER},
                                    {"EventType", Constants.PINMODIFICATION }
                                }, ActivityType.EVENT);

                            }
                            else
                            {
                                DisplayErrorMessage(PINModelObj.Message);
                            }
                            // Reports every backend reply, success or failure, with its result
                            // code and message.
                            AzureService.SendBackendEvent(Constants.PINREGISTER, "PIN", 
                            PINModelObj.Resultcode, PINModelObj.Message);
                        }
                        // Reached for any non-empty input, including input rejected by validation,
                        // so without an exception the busy flag always drops here.
                        IsRunning = false;
                    }
                    else
                    {
                        // Empty input shows the insert-PIN hint with an empty message instead of
                        // calling the backend.
                        ErrorInsertPinMsgIsVisible = true;
                        TxtErrorMessage = string.Empty;
                        Error = true;
                        IsBorderColorWhite = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures in the call, navigation or telemetry are caught here, since an async
                // void method would otherwise let them escape to the synchronization context. They
                // are reported as an error and as a KO content-error event.
                IsRunning = false;
                AzureService.SendError("PinRegisterationPage", e, new Dictionary<string, string>
                    {
                        { "Exception" , e.Message },
                        { "StackTrace" , e.StackTrace }
                    }, ActivityType.ERROR);

                AzureService.SendReport(Constants.CONTENTERROR, new Dictionary<string, string>
                                {
                                    {"PageId", Constants.PINREGISTER},
                                    {"EventType", Constants.CONTENTERROR },
                                    {"Status", "KO" },
                                    {"ReturnCode", e.Message },
                                    { "System", "Backend"},
                                    { "Functionality", "PIN"}
                                }, ActivityType.EVENT);

            }
        }

        /// <summary>
        /// Unlike the empty-input path, this shows the message text and hides the insert-PIN hint.
        /// </summary>
        public void DisplayErrorMessage(string errorMessage)
        {
            TxtErrorMessage = errorMessage;
            ErrorInsertPinMsgIsVisible = false;
            ErrorMsgIsVisible = true;
            Error = true;
            IsBorderColorWhite = false;
        }

        /// <summary>
        /// Clears the input and goes back without checking EventFired or IsRunning.
        /// </summary>
        public void Cancel()
        {
            if (_navigationService != null)
            {
                TxtPinInput = string.Empty;
                _navigationService.GoBack();
            }
        }

        /// <summary>
        /// Closes the activity report that OnNavigatedTo opened with START.
        /// </summary>
        public override void OnNavigatedFrom(NavigationParameters parameters)
        {
            AzureService.SendActivityReport("ParentArea-InsertPin", null, ActivityAction.STOP);
        }

        /// <summary>
        /// Tracks the create-PIN state only when no PIN exists yet. The PREVIOUSPAGE parameter, or
        /// an empty string when it is absent, is attached to the START activity report.
        /// </summary>
        public override void OnNavigatedTo(NavigationParameters parameters)
        {
            if (!AppContext.Haspin)
            {
                 ADBMobileService.TrackState(Constants.AREAGRANDICREAPIN, new Dictionary<string, object>(), AppContext);
            }

            TxtPinInput = string.Empty;
            string previousPage = string.Empty;
            if (parameters != null && parameters.ContainsKey(Constants.PREVIOUSPAGE))
            {
                previousPage = parameters[Constants.PREVIOUSPAGE].ToString();
            }
            AzureService.SendActivityReport("ParentArea-InsertPin", new Dictionary<string,
                string>
            {
                {Constants.PREVIOUSPAGE, previousPage }
            }, ActivityAction.START);



        }
    }
}
