/*
 * Shows the subscription products page with its navigation bar hidden, and sizes the product list,
 * image and close button once in the constructor. While the page is visible, popup views raised
 * through the static BaseViewModel.ShowPopUpEvent are added to MainGrid. Subscribing on appear and
 * unsubscribing on disappear keeps the static event from holding this page after it leaves the
 * screen.
 */
using Prism.Navigation;
using EvriNia.ViewModels.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.ViewModels;
using EvriNia.Utilities;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InAppSubscriptionMobilePage : ContentPage
    {
        private InAppSubscriptionPageViewModel _viewModel;

        public InAppSubscriptionMobilePage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // BindingContext is read only after InitializeComponent, and the cast throws if it
            // holds another view model type.
            _viewModel = (InAppSubscriptionPageViewModel)BindingContext;
            Init();
        }

        private void Init()
        {
            // Gives one 65-unit row per product plus one extra, so 3 products request 260.
            profileCustomListView.HeightRequest =
             (_viewModel.ProductsList.Count + 1) * 65;
            CiaoImage.HeightRequest = ImageSizeProvider.SetCiaoImageExtraLargeHeight();
            CiaoImage.WidthRequest = ImageSizeProvider.SetCiaoImageExtraLargeHeight();
            BtnCloseLogin.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnCloseLogin.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnCloseLogin.Margin = ImageSizeProvider.SetMarginCloseButton();
        }

        void BaseViewModel_ShowPopUpEvent(View view)
        {
            if (MainGrid != null)
            {
                MainGrid.Children.Add(view);
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The event is static, so every subscribed page receives each popup.
            BaseViewModel.ShowPopUpEvent += BaseViewModel_ShowPopUpEvent;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            BaseViewModel.ShowPopUpEvent -= BaseViewModel_ShowPopUpEvent;
        }
    }
}
