/*
 * Shows a full-screen page with a blue-to-pale-blue gradient and no navigation bar, where a
 * circular seek bar sets a time limit; the constructor styles fonts, adapts the layout per
 * platform and starts the seek bar at 4, and each appearance resets the view model's progress to
 * 4.
 */
using EvriNia.Controls;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SetTimeLimitMobilePage : GradientContentPage
	{
		public SetTimeLimitMobilePage()
		{
			StartColor = Color.FromHex("#47aeff");
			EndColor = Color.FromHex("#deecff");
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			// Both helpers touch elements declared in XAML, so they must run after
			// InitializeComponent has created them.
			SizeController();
            SetLayoutForRoundedBoxView();
			CircularSeekBar.CircularSeekProgress = 4;
		}

        private void SizeController()
        {
            var currenyHeight = App.ScreenHeight;
            var currentWidth = App.ScreenWidth;


            RoundedBoxViewControl.IsVisible = true;

			TxtHeaderOne.FontSize = FontSizeProvider.LargeFont;
			btnComplete.FontSize = FontSizeProvider.SmallFont;
			// The shadow button copies the main button's label so both show the same text.
			btnCompleteShadow.Text = btnComplete.Text;
            btnCompleteShadow.FontSize = FontSizeProvider.SmallFont;
		}

        private void SetLayoutForRoundedBoxView()
        {
            if(Device.RuntimePlatform == Device.Android)
            {
                GridSetTimelimit.IsVisible = true;
            }
            else
            {
                // Outside Android the seek bar is drawn 1.3 times larger and the time-limit label
                // is hidden by a transparent colour; the grid is shown on every platform.
                CircularSeekBar.Scale = 1.3;
                TxtTimeLimit.TextColor = Color.Transparent;
                GridSetTimelimit.IsVisible = true;
            }

        }

		/// <summary>
		/// The BindingContext must be a SetTimeLimitPageViewModel, since the `as` cast gives null
		/// for any other type.
		/// </summary>
		protected override void OnAppearing()
		{
			base.OnAppearing();
			(BindingContext as SetTimeLimitPageViewModel).SeekProgress = 4;
		}
	}
}
