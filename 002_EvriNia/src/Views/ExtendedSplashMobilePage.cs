/*
 * Sets up a splash page that hides the navigation bar, plays and then stops the splash sound,
 * shows the version, and keeps a custom popup collapsed until the view model raises ShowPopup.
 * When shown, the popup's confirm button opens the view model's URL, and its cancel button hides
 * it and resumes automatic navigation.
 */
using System;

using Xamarin.Forms;
using EvriNia.Utilities;
using EvriNia.IDependencyServices;
using EvriNia.ViewModels;
using Xamarin.Forms.Xaml;


namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtendedSplashMobilePage : ContentPage
    {
        ExtendedSplashPageViewModel _viewModel;

        public ExtendedSplashMobilePage()
        {
            InitializeComponent();

            // The XAML must already set BindingContext to an ExtendedSplashPageViewModel, because
            // the ShowPopup subscription below uses this reference.
            _viewModel = this.BindingContext as ExtendedSplashPageViewModel;
    
            NavigationPage.SetHasNavigationBar(this, false);
            DependencyService.Get<IMediaPlayHelper>().PlaySplash();
            DependencyService.Get<IMediaPlayHelper>().Stop();
            txtversion.FontSize = FontSizeProvider.SetSmallFont();
            // For example, an appVersion of "1.2" displays "v.1.2 P".
            txtversion.Text = string.Format("v.{0} {1}", Constants.appVersion,"P");
            // The popup starts hidden and at zero size, so it takes no layout space until
            // SetCustomPopUp sizes it.
            CustomPopUpMobilePage.IsVisible = false;
            CustomPopUpMobilePage.HeightRequest = 0;
            CustomPopUpMobilePage.WidthRequest = 0;
            CustomPopUpMobilePage.IsVisible = false;
            _viewModel.ShowPopup += SetCustomPopUp;
        }

        /// <summary>
        /// Handles ShowPopup: when visible, the popup is sized to the full screen and filled from
        /// the view model; otherwise it collapses to 0x0.
        /// </summary>
        void SetCustomPopUp()
        {
            CustomPopUpMobilePage.IsVisible = _viewModel.IsVisibleCustomPopUp;
            if (_viewModel.IsVisibleCustomPopUp)
            {
                ShowCustomPopUpMobilePage(App.ScreenHeight, App.ScreenWidth, true);
                CustomPopUpMobilePage.CommandActionOk = BtnConfirmActionPopUp;
                CustomPopUpMobilePage.CommandActionCancel = BtnCancelActionPopUp;
                CustomPopUpMobilePage.Title = _viewModel.CustomPopUpPageTitle;
                CustomPopUpMobilePage.Description = _viewModel.CustomPopUpPageDescr;
                CustomPopUpMobilePage.HaveSecondButton = _viewModel.HaveSecondButton;
                CustomPopUpMobilePage.ButtonOkTitle = "AGGIORNA";
            }
            else
            {
                ShowCustomPopUpMobilePage(0, 0, false);
            }
        }

        void ShowCustomPopUpMobilePage(int height, int width, bool isVisible)
        {
            CustomPopUpMobilePage.HeightRequest = height;
            CustomPopUpMobilePage.WidthRequest = width;
            CustomPopUpMobilePage.IsVisible = isVisible;
        }

        public void BtnConfirmActionPopUp()
        {
            // The launcher service is consulted only on Android.
            if (Device.RuntimePlatform == Device.Android && DependencyService.Get<ILauncherModeService>().ShowDeactiveButton() == true)
            {
                //turn off launcher mode if need
                DependencyService.Get<ILauncherModeService>().ActiveLauncherMode();
            }
            // The Uri constructor throws unless UrlCustomPopUp is an absolute URI.
            Device.OpenUri(new Uri(_viewModel.UrlCustomPopUp));
        }

        public void BtnCancelActionPopUp()
        {
            CustomPopUpMobilePage.IsVisible = false;
            _viewModel.AutoNavigation();
        }

        protected override bool OnBackButtonPressed()
        {
            offlinePage.RestorePage();
            // Returning true consumes the back press, so back navigation proceeds only when
            // offline and ShowDeactiveButton is false.
            return !_viewModel.IsOffLine || DependencyService.Get<ILauncherModeService>().ShowDeactiveButton();
        }

    }
}
