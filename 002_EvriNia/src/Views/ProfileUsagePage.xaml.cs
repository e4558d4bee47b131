/*
 * Code-behind for a gradient page that gets its view model from the BindingContext set up by the
 * XAML, then lays out its controls per platform. The constructor runs three setup methods in a
 * fixed order, so later steps can overwrite margins set by earlier ones. The page consumes the
 * hardware back button: it closes the view model's popup first, or otherwise asks the view model
 * to close the page. Each time the page appears, two view-model flags are reset.
 */
using System;
using EvriNia.ViewModels;
using Xamarin.Forms;
using EvriNia;
using EvriNia.Controls;
using EvriNia.Utilities;

namespace EvriNia.Views
{
    public partial class ProfileUsagePage : GradientContentPage
    {
        /// <summary>
        /// Assigned once in the constructor; the back-button and appearing handlers read it, so it
        /// must be set before either runs.
        /// </summary>
        ProfileUsagePageViewModel _viewModel;

        public ProfileUsagePage()
		{   
			InitializeComponent();
			
            NavigationPage.SetHasNavigationBar(this, false);
            // Must come after InitializeComponent, which is the only shown place the
            // BindingContext can be set; the explicit cast throws if it holds any other type.
            _viewModel = (ProfileUsagePageViewModel)BindingContext;
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");

            SetLayoutForRoundedBoxView();
            SetControls();
            SetLayoutForSubscriptionPage();

            // Only very wide Android screens get a larger popup; the size is set in SetControls
            // before this runs.
            if (Device.RuntimePlatform == "Android" && App.ScreenWidth > 1920)
            {
                RoundedBoxViewPopup.Scale = 1.5;
            }
        }
        public void SetControls()
        {
            RoundedBoxViewPopup.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewPopup.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            RoundedBoxViewPopup.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            BtnCloseLayout.Padding = ImageSizeProvider.SetMarginCloseButton();

            //inizilizza fomt
            Heading1.FontSize = Device.GetNamedSize(NamedSize.Large, Heading1) + 4;
            Heading2.FontSize = Device.GetNamedSize(NamedSize.Large, Heading2) + 4;
            
            // On iOS, SetLayoutForRoundedBoxView has already given GridSetTimelimit a top margin
            // of 50, so both platforms end with that margin and iOS also lifts the circular grid.
            if (Device.RuntimePlatform == "iOS")
                CircularGrid.Margin = new Thickness(0, -50, 0, 0);
            else
                GridSetTimelimit.Margin = new Thickness(0, 50, 0, 0);
        }

        /// <summary>
        /// Each set of star weights adds up to 100, so the weights act as percentages; for example,
        /// Android gives the middle column 46% of the width. Definitions are appended, so calling
        /// this more than once would add extra rows and columns.
        /// </summary>
        private void SetLayoutForSubscriptionPage()
        {
            if (Device.RuntimePlatform == "Android")
            {
                //Rigenero griglia
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });

                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(46, GridUnitType.Star) });
                GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(27, GridUnitType.Star) });

                return;
            }

            GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });
            GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(78, GridUnitType.Star) });
            GridDeactivateSubscriptionPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(11, GridUnitType.Star) });

            GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(21, GridUnitType.Star) });
            GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(59, GridUnitType.Star) });
            GridDeactivateSubscriptionPage.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
        }

        void OverlayImageTapped(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Android only shows the time-limit grid; other platforms also enlarge the seek bar and
        /// move the table.
        /// </summary>
        private void SetLayoutForRoundedBoxView()
        {
            if(Device.RuntimePlatform == "Android")                
            {
                GridSetTimelimit.IsVisible = true;
                return;
            }
            
            CircularSeekBar.Scale = 1.1;
            // rendo invisibile il testo, tanto c'è la label sul cerchio
            TxtTimeLimit.TextColor = Color.Transparent;

            GridSetTimelimit.IsVisible = true;
            GridSetTimelimit.Margin = new Thickness(0, 50, 0, 0);
            useTable.VerticalOptions = LayoutOptions.StartAndExpand;
            useTable.Margin = new Thickness(0, 10, 40, 0);                     
        }

        /// <summary>
        /// Returning true stops the platform's own back navigation. When the popup is open, the
        /// first press only hides it, and a second press closes the page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (_viewModel.ModifyPopUpVisible)
            {
                _viewModel.ModifyPopUpVisible = false;
            }
            else
            {
                _viewModel.CloseProfileUsage();
            }

            return true;
        }

        protected override void OnAppearing()
        {
            // Both flags are cleared before the base call, so every new appearance starts from a
            // reset state.
            _viewModel.EventFired = false;
            _viewModel.IsRunning = false;
            base.OnAppearing(); 
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
