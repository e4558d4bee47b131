/*
 * Code-behind for a PIN registration page. The constructor hides the navigation bar, sets a blue
 * gradient and sizes text and the close button through utility providers. On iOS the bound view
 * model is subscribed when the page appears, and the hardware back button runs its cancel command.
 */
using System;
using Xamarin.Forms;
namespace EvriNia.Views
{
	public partial class PinRegisterationMobilePage : Controls.GradientContentPage
	{
		public PinRegisterationMobilePage()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			StartColor = Color.FromHex("#47aeff");
			EndColor = Color.FromHex("#deecff");
			// This runs after InitializeComponent, which creates the named controls that
			// SetControls sizes.
			SetControls();
		}

		private void SetControls()
		{
            TxtPageTitle.FontSize = Utilities.FontSizeProvider.SetLargeFont();
            TxtCreatePin.FontSize = Device.GetNamedSize(NamedSize.Medium, TxtCreatePin);
            TxtModifyPin.FontSize = Device.GetNamedSize(NamedSize.Medium, TxtModifyPin);

            TxtErrorMessage.FontSize = Utilities.FontSizeProvider.SetSmallFont();
            TxtInsertPin.FontSize = Utilities.FontSizeProvider.SetSmallFont();

            TxtPlaceHolder.FontSize = Utilities.FontSizeProvider.SetMediumFont();
            TxtSalva.FontSize = Utilities.FontSizeProvider.SetSmallFont();

            BtnClose.HeightRequest = Utilities.ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnClose.WidthRequest = Utilities.ImageSizeProvider.SetCloseButtonMediumWidth();

            BtnClose.Margin = Utilities.ImageSizeProvider.SetMarginCloseButton();

            //FIX OFFSET IOS
			if (Device.RuntimePlatform.Equals("iOS"))
			{
                // Only on iOS, the title stack gets 5 units of top padding.
                StackTxtPageTitle.Padding = new Thickness(0, 5, 0, 0);
            }
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// The cast throws if BindingContext is not a PinRegisterationPageViewModel, and
			// Subscribe runs again on every appearance.
			if (Device.RuntimePlatform == Device.iOS)
				((ViewModels.PinRegisterationPageViewModel)BindingContext).Subscribe();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}

		protected override bool OnBackButtonPressed()
		{
            ((ViewModels.PinRegisterationPageViewModel)BindingContext).CancelCommand.Execute();
            // Returning true marks the press as handled, so the default pop is skipped and
            // CancelCommand alone decides what happens next.
            return true;
		}
	}
}
