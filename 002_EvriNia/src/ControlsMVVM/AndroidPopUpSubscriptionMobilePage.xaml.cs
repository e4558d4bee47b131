/*
 * This Xamarin.Forms view is a subscription pop-up that takes its view model from the
 * BindingContext that XAML sets. It then sizes its controls, and on Android it listens for close
 * messages from the tutorial pages. Whenever IsVisible changes while the detail page's flag is
 * set, it clears the error text and hides the continue grid. Subscribe hands the purchase to
 * InAppPurchaseDetailPageViewModel and then either shows its error or hides the pop-up and reports
 * the activation. Close removes the view from its parent Grid.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static EvriNia.ViewModels.BaseViewModel;
using EvriNia.Controls;
using EvriNia.ViewModels;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.Views;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EvriNia.DAL.Models;

namespace EvriNia.ControlsMVVM
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AndroidPopUpSubscriptionMobilePage:ContentView
    {
        /// <summary>
        /// Filled by Init from BindingContext, so it is only as good as the context present when
        /// InitializeComponent returns.
        /// </summary>
        public AndroidPopUpSubscriptionPageViewModel _viewModel;
        public Dictionary<string, string> SubcriptionPageParameters { get; set; }

        public long numericValue;
        public bool isNumericMobile;
        public bool isNumericPIN;

        public OTPModel OTPModelObj { get; set; }
        public PurchaseModel PostPurchaseModelObj { get; set; }
        /// <summary>
        /// Passed unchanged to NavigationForSubscriptionPage in Subscribe.
        /// </summary>
        public Dictionary<string, string> MobileNumberAndOTP { get; set; }
        public Regex numberFormat;

        /// <summary>
        /// Raised by TapGestureRecognizer_TappedViewWifiPage with this view as sender.
        /// </summary>
        public event EventHandler ShowWifiEvent;
        bool isTrigger;
        public bool IsTrigger { get { return isTrigger;} set { isTrigger = value; } }


        public AndroidPopUpSubscriptionMobilePage()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Init must run first because it fills _viewModel; if BindingContext was null, these
        /// assignments throw.
        /// </summary>
        public AndroidPopUpSubscriptionMobilePage(InAppPurchaseProduct ProductItem ,Prism.Navigation.INavigationService navigation = null, IVisualStudioAppCenterService AzureService = null)
        {
            InitializeComponent();
            Init();
            _viewModel.ProductItem = ProductItem;
            _viewModel._navigationService = navigation;
            _viewModel.AzureService = AzureService;
        }
        private void Init()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // The explicit cast throws InvalidCastException when BindingContext is a non-null
            // object of another type.
            _viewModel = (AndroidPopUpSubscriptionPageViewModel)BindingContext;
            SetControls();
            SetVisibility();
            IsTrigger = true;
            // Only on Android, a "CloseSubscriptionPage" message from either tutorial page hides
            // this view but leaves it in the layout.
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                MessagingCenter.Subscribe<TutorialPreMobilePage>(this, "CloseSubscriptionPage", (sender) =>
                {
                    if (IsVisible)
                    {
                        IsVisible = false;
                    }
                });
                MessagingCenter.Subscribe<TutorialMobilePage>(this, "CloseSubscriptionPage", (sender) =>
                {
                    if (IsVisible)
                    {
                        IsVisible = false;
                    }
                });
            }
            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
            var TapGestureRecognizer = new TapGestureRecognizer();
            TapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            // Changes to IsVisible arrive here and drive InitializeControlVisibility.
            PropertyChanged += AndroidPopUpSubscriptionMobilePage_PropertyChanged;
        }

        private void AndroidPopUpSubscriptionMobilePage_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Fires on both showing and hiding, and requires BindingContext to be an
            // InAppPurchaseDetailPageViewModel at that moment, since the as-cast result is read
            // directly.
            if (e.PropertyName.Equals(IsVisibleProperty.PropertyName) && (((BindingContext as InAppPurchaseDetailPageViewModel).IsPopUpAndroidSubscriptionVisible)))
            {
                InitializeControlVisibility();
            }
        }

        private void SetControls()
        {
            RoundedBoxView.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            CancelBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CancelBtn.Margin = ImageSizeProvider.SetAutoMarginCloseButton();
            CiaoImage.HeightRequest = ImageSizeProvider.SetCiaoImageLargeHeight();
            CiaoImage.WidthRequest = ImageSizeProvider.SetCiaoImageLargeWidth();

            HeadingOne.FontSize = FontSizeProvider.LargeFont;
            // The error text uses the small font on every platform except iOS.
            if (!Device.RuntimePlatform.Equals(Device.iOS))
                TxtErrorMessage.FontSize = FontSizeProvider.SmallFont;

        }

		private void SetVisibility()
		{

		}


		public void InitializeControlVisibility()
		{
			TxtErrorMessage.Text = String.Empty;
			// Users count as Tim users if the account status equals Constants.ACTIVE or
			// AppContext.Id is non-empty. Both branches hide the continue grid.
			if(BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE) || !String.IsNullOrEmpty(BaseViewModel.AppContext.Id))
                SetControlsForTimUsers();
			else
                SetConrolsForNonTimUsers();
		}

		void SetConrolsForNonTimUsers()
		{
			GridBtnContinue.IsVisible = false;
		}

		void SetControlsForTimUsers()
		{
           
			GridBtnContinue.IsVisible = false;
		}

        void OpenTimPrivacy(System.Object sender, System.EventArgs e)
        {
            Device.OpenUri(new System.Uri("https://www.operator.example/footer/Privacy.html"));
        }
        /// <summary>
        /// Does nothing unless BindingContext is the detail view model. The purchase outcome is
        /// read from that view model's IsPurchaseSucceeded and ErrorMsg only after the awaited
        /// navigation completes.
        /// </summary>
        async System.Threading.Tasks.Task  Subscribe()
        {
            if (BindingContext is InAppPurchaseDetailPageViewModel)
            {
                await (BindingContext as InAppPurchaseDetailPageViewModel).NavigationForSubscriptionPage(MobileNumberAndOTP);
				if (!(BindingContext as InAppPurchaseDetailPageViewModel).IsPurchaseSucceeded)
				{
					TxtErrorMessage.Text = (BindingContext as InAppPurchaseDetailPageViewModel).ErrorMsg;
				}
				else
				{
					// Constants.LineType is static, so this value is seen by all code that reads
					// it afterwards.
					Constants.LineType = "TIM";
					this.IsVisible = false;
                    // GlobalInstance returns the shared registered service rather than a new one.
                    var azureService = Xamarin.Forms.DependencyService.Get<IVisualStudioAppCenterService>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);
                    azureService.SendReport(Constants.SUBSCRIPTIONACTIVATION, new Dictionary<string, string> { { "PageId", "Subscription" }, { "EventType", Constants.SUBSCRIPTIONACTIVATION } }, ActivityType.EVENT);
                    ADBMobileService.TrackAction(Constants.ABBONAMENTOOK, new Dictionary<string, object>(), BaseViewModel.AppContext);
				}
            }
        }

        void ConfirmClicked(System.Object sender, System.EventArgs e)
        {
            // The tracking state is recorded before the continue grid is hidden.
            ADBMobileService.TrackState(Constants.ABBONAMENTOATTIVAABBONAMENTO, new Dictionary<string, object>(), BaseViewModel.AppContext);
            GridBtnContinue.IsVisible = false;
        }

        void CancelTapped(System.Object sender, System.EventArgs e)
		{
            // The keyboard is hidden before the view is removed.
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            Close();
		}

        /// <summary>
        /// Unlike the success path in Subscribe, which only hides the view, this detaches it. The
        /// parent must be a Grid, or the as-cast gives null and the call throws.
        /// </summary>
        public void Close()
        {
            (Parent as Grid).Children.Remove(this);
        }

		void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
            Device.OpenUri(new System.Uri("http://www.operator.example/footer/Privacy.html"));
		}
		#region Events

        void OverlayImageTapped(object sender, System.EventArgs e)
        {

        }

		void TapGestureRecognizer_TappedViewWifiPage(object sender, EventArgs e)
		{
            EventArgs args = new EventArgs();
            // With no subscribers, the null-conditional call does nothing.
            ShowWifiEvent?.Invoke(this, args);
        }
        #endregion
    }
}
