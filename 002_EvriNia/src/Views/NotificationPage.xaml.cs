/*
 * Hides the navigation bar and hands the hardware back button to the view model set in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EvriNia.ViewModels;

namespace EvriNia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : ContentPage
	{
        NotificationPageViewModel _viewModel;

        public NotificationPage ()
		{
            InitializeComponent ();

            // The cast yields null unless the XAML binds a NotificationPageViewModel.
            _viewModel = BindingContext as NotificationPageViewModel;

            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override bool OnBackButtonPressed()
        {           
            _viewModel.NavigationFlow();
            // Returning true suppresses the default back navigation.
            return true;
        }
    }
}
