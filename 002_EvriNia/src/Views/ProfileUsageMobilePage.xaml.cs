/*
 * Sets up a gradient profile-usage page with no navigation bar. It sizes its controls from shared
 * size providers and adjusts the layout per platform. The constructor runs the XAML setup first,
 * then the layout and sizing steps, which use controls created by that setup. The back button goes
 * to the bound ProfileUsagePageViewModel: it first dismisses the modify pop-up, and closes the
 * screen only when the pop-up is already hidden.
 */
using FFImageLoading.Work;
using Prism.Navigation;
using EvriNia.Controls;
using EvriNia.Converters;
using EvriNia.Utilities;
using EvriNia.ViewModels;
using Xamarin.Forms;

namespace EvriNia.Views
{
    public partial class ProfileUsageMobilePage : GradientContentPage
    {
        public ProfileUsageMobilePage()
        {
            // Must run first, because the later steps reference named XAML controls.
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            StartColor = Color.FromHex("#47aeff");
            EndColor = Color.FromHex("#deecff");
            SetLayoutForRoundedBoxView();
            SizeController();
        }

        private void SizeController()
        {
            txtGestisci.FontSize = FontSizeProvider.SetLargeFont();
            CloseBtn.HeightRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CloseBtn.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            CloseBtn.Margin = ImageSizeProvider.SetMarginCloseButton();
            ModifyRoundedBoxView.HeightRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            ModifyRoundedBoxView.WidthRequest = ControlSizeProvider.SetRoundedBoxControlSize();
            ModifyRoundedBoxView.CornerRadius = ControlSizeProvider.SetRoundedBoxCornerRadius();
            BtnModifyCloseLogin.HeightRequest = ImageSizeProvider.SetCloseButtonMediumHeight();
            BtnModifyCloseLogin.WidthRequest = ImageSizeProvider.SetCloseButtonMediumWidth();
            BtnModifyCloseLogin.Margin = ImageSizeProvider.SetMargin();
            BtnModifica.FontSize = FontSizeProvider.SmallFont;
            BtnModificaShadow.FontSize = FontSizeProvider.SmallFont;
            // The shadow labels copy their text from the main buttons, so the XAML text is the
            // single source for both.
            BtnModificaShadow.Text = BtnModifica.Text;
            BtnElimina.FontSize = FontSizeProvider.SmallFont;
            BtnEliminaShadow.FontSize = FontSizeProvider.SmallFont;
            BtnEliminaShadow.Text = BtnElimina.Text;
            // On iOS the title gets top padding, and the close button's margin here replaces the
            // one set above.
            if (Device.RuntimePlatform.Equals("iOS"))
            {
                StackTxtPageTitle.Padding = new Thickness(0,10,0,0);
                BtnModifyCloseLogin.Margin = ImageSizeProvider.SetClosePopUpMargin();
            }
        }
      
        protected override bool OnBackButtonPressed()
        {
            // The cast throws if BindingContext is not a ProfileUsagePageViewModel.
            var profileViewModel = (ProfileUsagePageViewModel)BindingContext;
            
            if (profileViewModel.ModifyPopUpVisible)
            {
                profileViewModel.ModifyPopUpVisible = false;
            }
            else
            {
                ((ProfileUsagePageViewModel)BindingContext).CloseProfileUsage();
            }
            // Returning true blocks the default back navigation in both branches.
            return true;
        }
        private void SetLayoutForRoundedBoxView()
        {
            // Both branches show the grid; non-Android platforms also scale the seek bar by 1.3
            // and hide the time-limit text by making it transparent.
            if (Device.RuntimePlatform == "Android")
            {
                GridSetTimelimit.IsVisible = true;
            }
            else
            {
                CircularSeekBar.Scale = 1.3;
                TxtTimeLimit.TextColor = Color.Transparent;
                GridSetTimelimit.IsVisible = true;
            }
        }
    }
}
