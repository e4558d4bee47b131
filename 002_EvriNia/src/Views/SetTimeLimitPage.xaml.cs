/*
 * Shows a gradient page without a navigation bar for choosing a time limit, adjusts the seek bar
 * layout per platform once at construction, sets two view-model values each time the page appears,
 * and hands the hardware back button to the view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.ViewModels;
using EvriNia.Utilities;
using EvriNia.Controls;

namespace EvriNia.Views
{
    public partial class SetTimeLimitPage : GradientContentPage
    {
		public SetTimeLimitPage()
        {
            InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			StartColor = Color.FromHex("#47aeff");
			EndColor = Color.FromHex("#deecff");
           
            SetLayoutForRoundedBoxView();
        }

        void SetLayoutForRoundedBoxView()
        {
			// Every platform shows the grid; only non-Android platforms enlarge the seek bar by
			// 1.1 and hide the time text by making it transparent.
			if (Device.RuntimePlatform == Device.Android)
            {
                GridSetTimelimit.IsVisible = true;
            }
            else
            {
                CircularSeekBar.Scale = 1.1;
                TxtTimeLimit.TextColor = Color.Transparent;
                GridSetTimelimit.IsVisible = true;
            }
			// iOS zeroes the circular grid's margin and lowers the time display by 40; all other
			// platforms, Android included, lower the whole grid by 50.
			if (Device.RuntimePlatform == Device.iOS)
            {
                CircularGrid.Margin = new Thickness(0, 0, 0, 0);
                GridTimeDisplay.Margin = new Thickness(0, 40, 0, 0);                
            }
            else {
                GridSetTimelimit.Margin = new Thickness(0, 50, 0, 0);
            }
        }

        /// <summary>
        /// Runs on every appearance, so values left from a previous visit are overwritten; the
        /// casts require BindingContext to be a SetTimeLimitPageViewModel.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            ((SetTimeLimitPageViewModel)BindingContext).EventFired = false;
            ((SetTimeLimitPageViewModel)BindingContext).SeekProgress = 4;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

		protected override bool OnBackButtonPressed()
		{
			((SetTimeLimitPageViewModel)BindingContext).GoBack();
			// Returning true consumes the press, so the default back navigation does not also run.
			return true;
		}
	}
}
