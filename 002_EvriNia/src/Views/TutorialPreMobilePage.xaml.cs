/*
 * Code-behind for a tutorial page that takes its view model from the binding context set up by the
 * XAML, hides the navigation bar and enlarges some fonts and images off Android. Back presses are
 * routed to the view model instead of the default navigation.
 */
using System;
using EvriNia.Controls;
using EvriNia.ViewModels;
using EvriNia.Utilities;
using Xamarin.Forms;

namespace EvriNia.Views
{
    public partial class TutorialPreMobilePage : ContentPage
    {
        TutorialPrePageViewModel _viewModel;
        public TutorialPreMobilePage()
        {
            try
            {
                InitializeComponent();
                // This cast depends on InitializeComponent having already run, because the XAML
                // supplies the binding context.
                _viewModel = (TutorialPrePageViewModel)BindingContext;
                NavigationPage.SetHasNavigationBar(this, false);
                SizeController();
            }
            catch (Exception)
            {
            }
        }
        void SetButton()
        {
            ParentsButton.IsVisible = true;
        }
        private void SizeController()
        {
            // Sizes are overridden only off Android, so Android keeps the XAML values.
            if (!Device.RuntimePlatform.Equals("Android"))
            {
                avantiButton.FontSize = FontSizeProvider.MediumFont;
                avantiButtonShadow.FontSize = FontSizeProvider.MediumFont;
                imgTutorialphone.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
                imgTutorialphone.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
                imgTutorialtime.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
                imgTutorialtime.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
                txtBotton1.FontSize = FontSizeProvider.MediumFont;
                txtBotton2.FontSize = FontSizeProvider.MediumFont;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // On Android, back runs the back command when the page was reached from the parent
            // area, otherwise it goes home, and it then sends "CloseSubscriptionPage". Other
            // platforms only run the back command.
            if (Device.RuntimePlatform.Equals("Android"))
            {
                if (_viewModel.IsFromParentArea)
                {
                    ((TutorialPrePageViewModel)BindingContext).BackCommand.Execute();
                }
                else
                {
                    _viewModel.NavigateToHomePage();
                }
                MessagingCenter.Send(this, "CloseSubscriptionPage");
            }
            else
            {
                ((TutorialPrePageViewModel)BindingContext).BackCommand.Execute();
            }

            // Returning true marks the press as handled, so the default page pop does not also
            // run.
            return true;
        }     
    }
}
