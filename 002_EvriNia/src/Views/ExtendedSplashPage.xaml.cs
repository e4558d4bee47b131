/*
 * Splash page that plays a splash sound, shows the version label and keeps its popup hidden until
 * the view model raises ShowPopup. The handler then fills the popup from the view model's title,
 * description, URL and second-button flag. Confirm opens that URL, and cancel hides the popup and
 * resumes the view model's automatic navigation.
 */
using System;

using Xamarin.Forms;

using EvriNia.IDependencyServices;
using EvriNia.ViewModels;

namespace EvriNia.Views
{
    public partial class ExtendedSplashPage : ContentPage
    {
        private ExtendedSplashPageViewModel _ViewModel;
        public ExtendedSplashPage()
        {
            this.InitializeComponent();

            // The view model is taken from the binding context set by the XAML, so this must
            // follow InitializeComponent.
            _ViewModel = this.BindingContext as ExtendedSplashPageViewModel;

            DependencyService.Get<IMediaPlayHelper>().PlaySplash();
            NavigationPage.SetHasNavigationBar(this, false);

            txtversion.FontSize = Utilities.FontSizeProvider.SetMediumFont();
            txtText.FontSize = Utilities.FontSizeProvider.SetMediumFont();
            #region [***Text SemVer ***]
            // With an appVersion of 1.2.0 this shows "v.1.2.0 P".
            txtversion.Text = string.Format("v.{0} {1}", Constants.appVersion, "P");
            #endregion

            CustomPopUpPage.IsVisible = false;

            _ViewModel.ShowPopup += SetCustomPopUp;
        }


        private void SetCustomPopUp()
        {
            try
            {
                this.CustomPopUpPage.IsVisible = this._ViewModel.IsVisibleCustomPopUp;
                if (this._ViewModel.IsVisibleCustomPopUp)
                {
                    // Sizing the popup to the page's current size makes it cover the whole page.
                    this.CustomPopUpPage.HeightRequest = this.Height;
                    this.CustomPopUpPage.WidthRequest = this.Width;

                    this.CustomPopUpPage.CommandActionOk = BtnConfirmActionPopUp;
                    this.CustomPopUpPage.CommandActionCancel = BtnCancelActionPopUp;
                    
                    this.CustomPopUpPage.Title = this._ViewModel.CustomPopUpPageTitle;
                    this.CustomPopUpPage.ButtonOkTitle = "AGGIORNA";
                    this.CustomPopUpPage.Description = this._ViewModel.CustomPopUpPageDescr;
                    this.CustomPopUpPage.HaveSecondButton = this._ViewModel.HaveSecondButton;
                }
            }
            catch (Exception)
            { }

        }

        public void BtnConfirmActionPopUp()
        {
            Device.OpenUri(new Uri(_ViewModel.UrlCustomPopUp));
        }

        public void BtnCancelActionPopUp()
        {
            this.CustomPopUpPage.IsVisible = false;
            _ViewModel.AutoNavigation();
        }

        protected override void OnAppearing()
        {            
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {            
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            offlinePage.RestorePage();
            // In Xamarin.Forms, returning true marks the back press as handled. Online it is
            // always handled; offline the launcher mode service decides.
            return !_ViewModel.IsOffLine || DependencyService.Get<ILauncherModeService>().ShowDeactiveButton();
        }

    }
}
