/*
 * A popup subscription overlay for Xamarin.Forms. Both constructors build the XAML and run Init,
 * which reads the view model from the BindingContext, adds platform-specific grid proportions,
 * sizes the controls and hides the activity indicator. The product, navigation service and
 * analytics service can be passed in only after Init has assigned _viewModel. Subscribe hands
 * MobileNumberAndOTP to an InAppPurchaseDetailPageViewModel and then either shows its error
 * message or hides the overlay and reports the activation. Close detaches the view from its parent
 * Grid, and tap handlers open privacy pages or raise ShowWifiEvent for the host.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Prism.Navigation;
using EvriNia.Controls;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.ControlsMVVM
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AndroidPopUpSubscriptionPage : ContentView
    {
        public long numericValue;
        public bool isNumericMobile, isNumericPIN;
        public Regex numberFormat;
        bool isTrigger;

        public AndroidPopUpSubscriptionPage()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// These assignments must follow Init, because _viewModel is null until Init reads it from
        /// the BindingContext.
        /// </summary>
        public AndroidPopUpSubscriptionPage(InAppPurchaseProduct ProductItem, INavigationService navigation = null, IVisualStudioAppCenterService AzureService = null)
        {
            InitializeComponent();
            Init();


            _viewModel.ProductItem = ProductItem;
            _viewModel._navigationService = navigation;
            _viewModel.AzureService = AzureService;
        }
        //ATTRIBUTE DECLARATION
        public AndroidPopUpSubscriptionPageViewModel _viewModel;

        #region Initialization

        private void Init()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // This direct cast throws InvalidCastException if the XAML BindingContext is of any
            // other type. It yields null if no BindingContext is set.
            _viewModel = (AndroidPopUpSubscriptionPageViewModel)BindingContext;

            // Rows and columns are appended, not replaced, so running this a second time on the
            // same instance would double the grid definitions.
            SetLayoutForSubscriptionPage();
            SetControls();

            IsTrigger = true;
            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;

            // The 1.6 scale applies only when both conditions hold: the platform is Android and
            // the screen width is above 1820.
            if (Device.RuntimePlatform == Device.Android)
                if (App.ScreenWidth > 1820)
                {
                    RoundedBoxViewControl.Scale = 1.6;
                }
            PropertyChanged += AndroidPopUpSubscriptionMobilePage_PropertyChanged;
            // Starts as a one-space placeholder. Subscribe replaces it with the view model's error
            // message when a purchase fails.
            TxtErrorMessage.Text = " ";
        }

        void AndroidPopUpSubscriptionMobilePage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Star sizes are proportions of the grid. On Android the rows are 5:90:5, so the centre
        /// row gets 90% of the height, and the columns are 22:56:22. Elsewhere the rows are
        /// 11:78:11 and the columns 21:60:19, so the centre column spans from 21% to 81% of the
        /// width.
        /// </summary>
        void SetLayoutForSubscriptionPage()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(5, GridUnitType.Star)
                });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(90, GridUnitType.Star)
                });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(5, GridUnitType.Star)
                });

                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(22, GridUnitType.Star)
                });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(56, GridUnitType.Star)
                });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(22, GridUnitType.Star)
                });
            }
            else
            {
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(11, GridUnitType.Star)
                });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(78, GridUnitType.Star)
                });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(11, GridUnitType.Star)
                });

                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(21, GridUnitType.Star)
                });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(60, GridUnitType.Star)
                });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(19, GridUnitType.Star)
                });
            }
        }

        public void SetControls()
        {
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            TxtErrorMessage.FontSize = Device.GetNamedSize(NamedSize.Small, TxtErrorMessage);
            // The Thickness here is left 0, top 20, right 50, bottom 0. It is used only on screens
            // wider than 1820; narrower screens take the provider's margin.
            if (App.ScreenWidth > 1820)
                CancelBtnLayout.Margin = new Thickness(0, 20, 50, 0);
            else
                CancelBtnLayout.Margin = ImageSizeProvider.SetMarginCloseButton();
            CancelBtnLayout.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtnLayout.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
        }

        public void InitializeControlVisibility()
        {
            BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE);
        }

        /// <summary>
        /// Requires the direct parent to be a Grid. Any other parent makes the cast throw, and a
        /// detached view gives a null Parent.
        /// </summary>
        public void Close()
        {
            ((Grid)Parent).Children.Remove(this);
        }

        private void CancelTapped(object sender, EventArgs e)
        {
            // The soft keyboard is hidden first, and then the overlay is removed from the layout.
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            Close();
        }

        private void OverlayImageTapped(object sender, EventArgs e)
        {
        }



        #endregion

        #region Subscribe
        private async Task Subscribe()
        {
            // Nothing happens unless the BindingContext is an InAppPurchaseDetailPageViewModel.
            if (BindingContext is InAppPurchaseDetailPageViewModel)
            {
                // IsPurchaseSucceeded and ErrorMsg are read only after this await completes,
                // because the navigation call is what sets the outcome.
                await (BindingContext as InAppPurchaseDetailPageViewModel).NavigationForSubscriptionPage(MobileNumberAndOTP);

                if (!(BindingContext as InAppPurchaseDetailPageViewModel).IsPurchaseSucceeded)
                {
                    TxtErrorMessage.Text = (BindingContext as InAppPurchaseDetailPageViewModel).ErrorMsg;
                }
                else
                {
                    // On success the overlay is hidden rather than removed, so it stays in its
                    // parent Grid. LineType is a shared static value that other code can read
                    // afterwards.
                    Constants.LineType = "CYRORIX";
                    this.IsVisible = false;

                    var visualStudioServices = DependencyService.Get<IVisualStudioAppCenterService>();
                    var Appcenter = Constants.SUBSCRIPTIONACTIVATION;
                    var Properties = new Dictionary<string, string>();
                    Properties.Add("PageId", Constants.SUBSCRIPTION);
                    Properties.Add("EventType", Constants.SUBSCRIPTIONACTIVATION);
                    // The same constant serves as both the report name and the EventType property.
                    visualStudioServices.SendReport(Appcenter, Properties, ActivityType.EVENT);

                    BaseViewModel.ADBMobileService.TrackAction(Constants.ABBONAMENTOOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
                }

            }

        }




        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens the privacy page outside the app through Device.OpenUri.
            Device.OpenUri(new Uri("http://www.operator.example/it/footer/Privacy.html"));
        }

        private void ConfirmClicked(object sender, EventArgs e)
        {
            // Only records an analytics state; this handler starts no purchase.
            BaseViewModel.ADBMobileService.TrackState(Constants.ABBONAMENTOATTIVAABBONAMENTO, new Dictionary<string, object>(), BaseViewModel.AppContext);
        }

        #endregion

        /// <summary>
        /// A plain wrapper over isTrigger, which Init sets to true.
        /// </summary>
        public bool IsTrigger
        {
            get
            {
                return isTrigger;
            }
            set
            {
                isTrigger = value;
            }
        }

        //Wifi Event
        public event EventHandler ShowWifiEvent;



        public OTPModel OTPModelObj
        {
            get;
            set;
        }

        public PurchaseModel PostPurchaseModelObj
        {
            get;
            set;
        }

        /// <summary>
        /// The dictionary the host supplies here is passed unchanged to the view model's
        /// NavigationForSubscriptionPage.
        /// </summary>
        public Dictionary<string, string> MobileNumberAndOTP { get; set; }

        void TapGestureRecognizer_TappedViewWifiPage(object sender, EventArgs e)
        {
            EventArgs eventArgs = new EventArgs();
            // Invoke throws NullReferenceException if no handler is attached, so the host must
            // subscribe to ShowWifiEvent before this tap can occur.
            ShowWifiEvent.Invoke(this, eventArgs);
        }

        public Dictionary<string, string> SubcriptionPageParameters { get; set; }

        void OpenCyrorixPrivacy(object sender, EventArgs e)
        {
            // Opens the privacy page outside the app through Device.OpenUri.
            Xamarin.Forms.Device.OpenUri(new System.Uri("https://www.operator.example/it/footer/Privacy.html"));
        }

    }
}
