/*
 * Lays out the tablet subscription page from its view model and shows pop-ups raised through
 * BaseViewModel while the page is visible. The constructor casts the BindingContext that is in
 * place after InitializeComponent, then sizes the plan list, the image and the close button. The
 * page subscribes to the static ShowPopUpEvent in OnAppearing and unsubscribes in OnDisappearing,
 * so pop-ups reach this page only while it is shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.ViewModels;
using EvriNia.Utilities;

namespace EvriNia.Views
{
    /// <summary>
    /// Tablet page of the in-app subscription plans; the phone one is InAppSubscriptionMobilePage.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InAppSubscriptionPage : ContentPage
    {
        private InAppSubscriptionPageViewModel _viewModel;

        public InAppSubscriptionPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The cast throws if the BindingContext is not an InAppSubscriptionPageViewModel. Init
            // then needs ProductsList to be non-null.
            _viewModel = (InAppSubscriptionPageViewModel)BindingContext;
            Init();
        }

        private void Init()
        {
            // One 65-unit row per product plus one extra row. For example, 3 products give (3 + 1)
            // × 65 = 260.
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
                // Adds the pop-up view as a new child of the main grid, so it is laid out with the
                // page content.
                MainGrid.Children.Add(view);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The event is static, so the handler must be removed in OnDisappearing, or a hidden
            // page would keep receiving pop-ups.
            BaseViewModel.ShowPopUpEvent += BaseViewModel_ShowPopUpEvent;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            BaseViewModel.ShowPopUpEvent -= BaseViewModel_ShowPopUpEvent;
        }
    }
}
