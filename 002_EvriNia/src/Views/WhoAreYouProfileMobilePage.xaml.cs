/*
 * Shows a full-screen gradient page with no navigation bar, sizes its title and close area from
 * shared providers, resets the view model's event flag each time it appears (subscribing on iOS
 * only), and routes the back button to the close command.
 */
using System;
using Xamarin.Forms;

using EvriNia.ViewModels;
using EvriNia.Utilities;
using EvriNia.Controls;

namespace EvriNia.Views
{
    public partial class WhoAreYouProfileMobilePage : GradientContentPage
    {
        public WhoAreYouProfileMobilePage()
        {
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");
            
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Must run after InitializeComponent, since it uses the named XAML elements.
            SizeController();

        }

        private void SizeController()
        {
            TxtAreaGrandi.FontSize = FontSizeProvider.LargeFont;
            CloseStack.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            CloseStack.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();

            if (Device.RuntimePlatform.Equals("iOS"))
            {
                // Adds 5 units of top padding above the title on iOS only.
                StackTxtPageTitle.Padding = new Thickness(0, 5, 0, 0);
            }

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            ((WhoAreYouProfilePageViewModel)BindingContext).EventFired = false;

            if (Device.RuntimePlatform == "iOS")
            {
                ((WhoAreYouProfilePageViewModel)BindingContext).Subscribe();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            ((WhoAreYouProfilePageViewModel)BindingContext).CloseWhoAreYouCommand.Execute();
            // Returning true stops the default back navigation, leaving navigation to the close
            // command.
            return true;
        }


    }
}
