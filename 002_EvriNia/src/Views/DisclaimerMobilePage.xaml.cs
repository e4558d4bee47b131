/*
 * Shows a full-screen disclaimer page with no navigation bar and sizes its image from shared
 * helpers. Each time it appears, it removes the root page of the navigation stack unless that root
 * is the disclaimer page for the current device idiom.
 */
using System.Linq;
using Prism.Common;
using EvriNia.ViewModels;
using EvriNia.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DisclaimerMobilePage : ContentPage
	{
		public DisclaimerMobilePage()
		{
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            SetControls();
        }

        protected override void OnAppearing()
        {
            // The stack is copied to a list so the page to remove is read from a snapshot, not
            // from the stack being changed.
            var navigation = Navigation.NavigationStack.ToList();
            if (Navigation.NavigationStack.Count >= 1)
            {
                // On a phone, a root that is not a DisclaimerMobilePage is removed; on a tablet, a
                // root that is not a DisclaimerPage is removed.
                if (!IsCurrentPage(navigation[0]))
                {
                    Navigation.RemovePage(navigation[0]);
                }
            }
            base.OnAppearing();
        }
        bool IsCurrentPage(Page page)
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                return page is DisclaimerPage;
            }
            else
            {
                return page is DisclaimerMobilePage;
            }
        }

        private void SetControls()
        {
            CiaoImage.HeightRequest = ImageSizeProvider.SetCiaoImageLargeHeight();
            CiaoImage.WidthRequest = ImageSizeProvider.SetCiaoImageLargeWidth();
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning false marks the press as unhandled, so the default back behaviour still
            // runs.
            return false;
        }
    }
}
