/*
 * Shows a subscription offer as a popup view laid over a Grid, with layout that differs between
 * Android and other platforms. The constructor that takes a product runs Init, which reads the
 * view model from the BindingContext set by the XAML. Init then builds the star-sized grid, sizes
 * the rounded box and close button, and only after that hands the product, navigation service and
 * App Center service to the view model. Cancel hides the keyboard and removes the view from its
 * parent Grid, and confirm records an analytics state.
 */
using System;
using System.Collections.Generic;
using EvriNia.ViewModels;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.Utilities;
using EvriNia.Controls;
using EvriNia.IDependencyServices;
using Prism.Navigation;

namespace EvriNia.ControlsMVVM
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AndroidPopUpSubscriptionWifiPage : ContentView
    {
        /// <summary>
        /// Assigned only in Init from the BindingContext, so it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        public AndroidPopUpSubscriptionWifiPageViewModel _viewModel;
        bool isTrigger = false;

        /// <summary>
        /// Set to true once Init has finished.
        /// </summary>
        public bool IsTrigger
        {
            get { return isTrigger; }
            set { isTrigger = value; }
        }

        public AndroidPopUpSubscriptionWifiPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Init must run before the three assignments below, because _viewModel is null until Init
        /// reads it from the BindingContext.
        /// </summary>
        public AndroidPopUpSubscriptionWifiPage(InAppPurchaseProduct ProductItem, INavigationService navigation = null, IDependencyServices.IVisualStudioAppCenterService AzureService = null)
        {
            InitializeComponent();
            Init();
            _viewModel.ProductItem = ProductItem;
            _viewModel._navigationService = navigation;
            _viewModel.AzureService = AzureService;
        }

        void Init()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // The cast throws InvalidCastException if the XAML sets a BindingContext of another
            // type.
            _viewModel = (AndroidPopUpSubscriptionWifiPageViewModel)this.BindingContext;
            SetLayoutForSubscriptionPage();
            SetControls();
            IsTrigger = true;

            if (Device.RuntimePlatform == Device.Android)
            {
                // The threshold is strict: a width of 1920 scales the box by 1.6, while exactly
                // 1820 keeps its size.
                if (App.ScreenWidth > 1820)
                {
                    this.RoundedBoxViewControl.Scale = 1.6;
                }
            }

			var termConditionTapGestureRecognizer = new TapGestureRecognizer();
			termConditionTapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
			TxtErrorMessage.Text = " ";
        }

        /// <summary>
        /// Star rows split the height as 5:90:5 on Android and 11:78:11 elsewhere, so the middle
        /// row takes 90% or 78%. Columns split 22:56:22 or 21:60:19. The definitions are appended,
        /// so this expects a grid with none defined yet.
        /// </summary>
        void SetLayoutForSubscriptionPage()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });

                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(22, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(56, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(22, GridUnitType.Star) });
            }
            else
            {
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });
                GridSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });

                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
                GridSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(19, GridUnitType.Star) });
            }
        }

        public void SetControls()
        {
            // Height and width come from the same provider call, which keeps the rounded box
            // square.
            RoundedBoxViewControl.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewControl.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();

            RoundedBoxViewControl.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();

            TxtErrorMessage.FontSize = Device.GetNamedSize(NamedSize.Small, TxtErrorMessage);

            // Wide screens get a fixed close-button margin of 20 on top and 50 on the right; other
            // widths take the margin from ImageSizeProvider.
            if (App.ScreenWidth > 1820)
            {
                this.CancelBtnLayout.Margin = new Thickness(0, 20, 50, 0);
            }
            else
            {
                this.CancelBtnLayout.Margin = ImageSizeProvider.SetMarginCloseButton();
            }

            this.CancelBtnLayout.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            this.CancelBtnLayout.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
        }

        public void InitializeControlVisibility()
        {
			BaseViewModel.AppContext.AccountStatus.Equals(Constants.ACTIVE);
        }

        /// <summary>
        /// The parent must be a Grid. Any other parent makes the cast throw, and a detached view
        /// has a null parent.
        /// </summary>
        public void Close()
        {
            var parent = (Grid)this.Parent;
            parent.Children.Remove(this);
        }

        private void CancelTapped(object sender, EventArgs e)
        {
            // The keyboard is hidden before the view leaves the tree, so it is not left open over
            // the page underneath.
            DependencyService.Get<IKeyboardHelper>(DependencyFetchTarget.GlobalInstance).HideKeyboard();
            Close();
        }

        private void OverlayImageTapped(object sender, EventArgs e)
        {
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
			Device.OpenUri(new Uri("http://www.operator.example/footer/Privacy.html"));
        }
        private void ConfirmClicked(object sender, EventArgs e)
        {
            // Records only a tracking state with an empty data dictionary; it neither closes the
            // popup nor starts a purchase.
            BaseViewModel.ADBMobileService.TrackState(Constants.ABBONAMENTOATTIVAABBONAMENTO, new Dictionary<string, object>(), BaseViewModel.AppContext);
        }

		void OpenTimPrivacy(object sender, EventArgs e)
        {
            // Device.OpenUri hands the privacy page to the platform's external handler, usually
            // the browser.
            Device.OpenUri(new Uri("https://www.operator.example/footer/Privacy.html"));
        }
    }
}
