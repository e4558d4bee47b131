/*
 * Code-behind for a mobile login page. It builds the XAML, takes its view model from the
 * BindingContext, sets the gradient colours, sizes controls through provider classes and hides the
 * navigation bar. The keyboard's Completed event on the pin field runs the view model's forward
 * command. Each time the page appears, it resets the view model's EventFired flag and, on iOS
 * only, calls Subscribe. The hardware back button first closes the pin notification, otherwise the
 * offline overlay, and otherwise cancels the login.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.ViewModels;
using System;
using EvriNia.Controls;
using EvriNia.Utilities;

namespace EvriNia.Views
{	
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginMobilePage : GradientContentPage
	{
        LoginPageViewModel _viewModel;
        bool isLabelUp;

        public LoginMobilePage ()
		{
			InitializeComponent ();
            // The "as" cast gives null when the XAML sets no LoginPageViewModel, and every later
            // use of _viewModel depends on this cast succeeding.
            _viewModel = BindingContext as LoginPageViewModel;

            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");

            SetControls();

            NavigationPage.SetHasNavigationBar(this, false);

           
            TxtPinInputAreaForward.Completed += (s, e) =>
             {
                 //to fire the command on the keyboard inputView done button
                _viewModel.ForwardCommand.Execute();
             };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            //to initialize the event firing: the first time the page is shown to be sure it's not fired
            //the second time is mandatory because if pin SMS is sent the event status must be re-initialized.
            _viewModel.EventFired = false;

            if (Device.RuntimePlatform == Device.iOS)
            {
                _viewModel.Subscribe();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private void SetControls()
        {

            // Width and height get the same value, so the box stays square before the corner
            // radius is applied.
            RoundedBoxView.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxView.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            btnForward.FontSize = FontSizeProvider.SetMediumFont();
            // The shadow button reads the MediumFont property instead of calling SetMediumFont,
            // and it copies btnForward's text so that it lines up behind the front button.
            btnForwardShadow.FontSize = FontSizeProvider.MediumFont;
            btnForwardShadow.Text = btnForward.Text;
            btnRecoverPin.FontSize = FontSizeProvider.SetMediumFont();
            TxtInfoTitle.FontSize = FontSizeProvider.SetExtraLargeFont();
            TxtInfoDescription.FontSize = FontSizeProvider.SetMediumFont();
            BtnCloseLogin.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnCloseLogin.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnCloseLogin.Margin = ImageSizeProvider.SetMarginCloseButton();

            if(Device.RuntimePlatform.Equals("iOS"))
            {
                StackTxtPageTitle.Padding = new Thickness(0, 5, 0, 0);
            }
        }

        private void OverlayImageTapped(object sender, EventArgs e)
        {
        }

        protected override bool OnBackButtonPressed()
        {
            if (_viewModel.IsPinNotificationVisible)
            {
                _viewModel.IsPinNotificationVisible = false;
                // EventFired is cleared along with the notification, just as OnAppearing clears
                // it.
                _viewModel.EventFired = false;
            }
            else if (offlinePage.IsVisible)
            {
                offlinePage.IsVisible = false;
            }
            else
            {
                _viewModel.CancelLoginCommand.Execute();
            }
            
            // Returning true stops the platform's default back handling on every branch, so only
            // the branches above decide what a back press does.
            return true;

        }

    }
}
