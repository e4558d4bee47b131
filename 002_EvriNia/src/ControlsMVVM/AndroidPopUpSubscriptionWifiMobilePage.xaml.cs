/*
 * Shows a subscription pop-up as a view that sits inside a Grid, backed by a view model that the
 * XAML supplies through the binding context. Building the view loads the XAML, reads that view
 * model, sizes the close button and image, and on Android listens for a close message from two
 * tutorial pages that hides the view. The second constructor then gives the view model the product
 * and services. Tapping cancel hides the keyboard and removes the view from its Grid.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Forms;
using Prism.Navigation;
using EvriNia.Controls;
using EvriNia.IDependencyServices;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using EvriNia.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.ControlsMVVM
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AndroidPopUpSubscriptionWifiMobilePage : ContentView
    {
        public AndroidPopUpSubscriptionWifiPageViewModel _viewModel;
        public Dictionary<string, string> SubcriptionPageParameters { get; set; }

        public AndroidPopUpSubscriptionWifiMobilePage()
        {
            InitializeComponent();
            Init();
        }

        public AndroidPopUpSubscriptionWifiMobilePage(InAppPurchaseProduct ProductItem, INavigationService navigation = null, IVisualStudioAppCenterService AzureService = null)
        {
            InitializeComponent();
            Init();

            // This only works after Init, because Init is where _viewModel is read from the
            // binding context.
            _viewModel.ProductItem = ProductItem;
            _viewModel._navigationService = navigation;
            _viewModel.AzureService = AzureService;
        }

        private void Init()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Depends on InitializeComponent having set BindingContext from the XAML. The direct
            // cast throws if it holds another type and gives null if nothing was set.
            _viewModel = (AndroidPopUpSubscriptionWifiPageViewModel)BindingContext;
            SetControls();

            if (Device.RuntimePlatform.Equals("Android"))
            {
                // Both handlers only hide the view and leave it in the Grid, so it can be shown
                // again. They are registered only on Android.
                MessagingCenter.Subscribe<TutorialPreMobilePage>(this, "CloseSubscriptionPage", sender =>
                {
                    if (IsVisible)
                    {
                        IsVisible = false;
                    }
                });
                MessagingCenter.Subscribe<TutorialMobilePage>(this, "CloseSubscriptionPage", sender =>
                {
                    if (IsVisible)
                    {
                        IsVisible = false;
                    }
                });
            }

            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
        }

        void OpenTimPrivacy(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(@"https://www.zefiro.example/footer/Privacy.html"));
        }

        void SetControls()
        {
            CancelBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CancelBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CancelBtn.Margin = ImageSizeProvider.SetAutoMarginCloseButton();
            CiaoImage.HeightRequest = ImageSizeProvider.SetCiaoImageLargeHeight();
            CiaoImage.WidthRequest = ImageSizeProvider.SetCiaoImageLargeWidth();
        }

        void CancelTapped(object sender, EventArgs e)
        {
            // The keyboard is hidden before removal so it does not stay open once the pop-up is
            // gone.
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            Close();
        }

        /// <summary>
        /// The direct parent must be a Grid; any other parent, or none, makes the removal line
        /// throw.
        /// </summary>
        public void Close()
        {
            // Remove this page from the layout.
            ((Grid)Parent).Children.Remove(this);
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
        }
    }
}
